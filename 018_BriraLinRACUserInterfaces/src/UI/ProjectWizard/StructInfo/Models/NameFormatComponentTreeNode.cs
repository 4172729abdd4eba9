using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models
{
    /// <summary>
    /// 材质命名组件树节点
    /// </summary>
    public class NameFormatComponentTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// 命名组件图标字符串路径
        /// </summary>
        public string IconSource
        {
            // Read-only with no setter, so it can only be given a value inside this class.
            get;
        }
    }
}
