/*
 * A component tree node that starts with an empty name, component type T and an empty collection
 * of DeTemplateViewModel items.
 */
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models
{
    public class DeComponentTreeNode : ComponentTreeNodeBase
    {
        public DeComponentTreeNode()
        {
            // While the name is empty, the inherited IconSource resolves to a file named just
            // ".png".
            this.NodeName = string.Empty;
            this.ComponentTypeId = Core.DB.Component.Types.ComponentType.T;
            NodeToItems = new ObservableCollection<DeTemplateViewModel>();
        }

        /// <summary>
        /// 节点下的检查项和不合格损坏代码（项）
        /// </summary>
        public ObservableCollection<DeTemplateViewModel> NodeToItems { get; set; }
    }
}
