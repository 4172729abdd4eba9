/*
 * Tree node for the De permission group, showing its inherited name as is and giving it a fixed
 * brush for its label.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Properties;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 工程节点
    /// </summary>
    public class DeRootCheckableNode : CheckableTreeNode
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
        /// 树颜色
        /// </summary>
        public Brush NameColor
        {
            get
            {
                // Blue sets this group node apart from the black area and province nodes.
                return Brushes.Blue;
            }
        }
    }
}
