/*
 * Top node of the permission tree; unlike the other node types, its display text is built from the
 * name rather than being the bare name, and its label is blue.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Properties;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 根节点类
    /// </summary>
    public class RootCheckableNode : CheckableTreeNode
    {
        /// <summary>
        /// 用于显示名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Built by calling F on the name with a fixed template.
                return base.Name.F("开通{0}相关权限");
            }
        }

        /// <summary>
        /// 树节点颜色
        /// </summary>
        public Brush NameColor
        {
            get
            {
                return Brushes.Blue;
            }
        }
    }
}
