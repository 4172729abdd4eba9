using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A component class of the group tree: its type, name and whether the tree shows it.
    /// </summary>
    public class ComponentTypeSelectableTreeNode : SelectableTreeNode
    {
        public ComponentType Type { get; set; }

        public string Name { get; set; }

        public bool IsShow { get; set; }
    }
}
