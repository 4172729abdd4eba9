// 只考虑Component节点
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models
{
    using BriraLin.RAC.Core;
    using System.IO;
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
    using BriraLin.RAC.Core.DB.Component.Types;

    public class ComponentTreeNodeBase : SelectableTreeNode
    {

        /// <summary>
        /// The path is built from the node name. For example, NodeName "Beam" gives Images/Beam.png
        /// under the core resources folder. Nothing checks that the file exists.
        /// </summary>
        public string IconSource
        {
            get
            {
                return Path.Combine(CoreSetting.ResourcesFolder, "Images", string.Format("{0}.{1}", this.NodeName, "png"));
            }
        }

        /// <summary>
        /// 节点的名称
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// 构件类型
        /// </summary>
        public ComponentType ComponentTypeId { get; set; }

         /// <summary>
         /// This leaves NodeName null and ComponentTypeId at its default value; DeComponentTreeNode
         /// sets both in its own constructor.
         /// </summary>
         public ComponentTreeNodeBase()
        {
        }
    }
}
