/*
 * Tree node holding a name and a data context, whose icon path is built from the text value of its
 * CategoryId with word separators squeezed out.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode
{
    using System.Text.RegularExpressions;
    using BriraLin.RAC.Core.Core;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.Properties;

    public class BriraLinNode : ModelTreeNode
    {
        #region Private Fields

        private static readonly Regex WordSeparatorRegex = new Regex(@"(\w)[\s-]+(\w)", RegexOptions.Compiled);

        #endregion Private Fields

        #region Constructors

        public BriraLinNode() : base()
        {
        }

        public BriraLinNode(string nodeName, object dataContext)
            : base()
        {
            this.NodeName = nodeName;
            this.DataContext2 = dataContext;
        }

        #endregion Constructors

        #region Public Properties

        public string IconSource
        {
            get
            {
                var s = RevitCategory.ConstructModeTypes.GetValueString((ConstructModeTypes) CategoryId);
                // 将空格和横杠从一组单词中完整单词间移除。
                s = s.Trim();
                // Trim runs first because the pattern needs a word character on both sides and
                // cannot remove outer spaces. A value such as "Curtain Wall" becomes
                // "CurtainWall", giving "Images/BIMTreeIcon/CurtainWall.PNG".
                var r = WordSeparatorRegex.Replace(s, "$1$2");
                return "Images/BIMTreeIcon/" + r + ".PNG";
            }
        }

        #endregion Public Properties
    }
}
