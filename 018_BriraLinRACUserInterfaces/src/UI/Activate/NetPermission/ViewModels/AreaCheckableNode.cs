/*
 * Tree node for an area level of the permission tree: the display name is the inherited name
 * unchanged, and the label brush is fixed.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Properties;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 大区节点类
    /// </summary>
    public class AreaCheckableNode : CheckableTreeNode
    {
        /// <summary>
        /// 用于显示名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return base.Name;
            }
        }

        /// <summary>
        /// 树节点颜色
        /// </summary>
        public Brush NameColor
        {
            get
            {
                // Black, like province nodes; the root-level nodes use blue.
                return Brushes.Black;
            }
        }
    }
}
