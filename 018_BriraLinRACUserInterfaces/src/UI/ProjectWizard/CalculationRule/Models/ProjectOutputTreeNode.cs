using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// Tree node for the output step that pairs a category node with the quantity items shown for
    /// it in the grid.
    /// </summary>
    public class ProjectOutputTreeNode : ComponentTreeNode
    {
        private ObservableCollection<ProjOutputFlexData> nodeToItems;

        public ObservableCollection<ProjOutputFlexData> NodeToItems
        {
            get { return nodeToItems; }
            set
            {
                // Replacing the collection raises NodeToItems; changes inside the collection are
                // reported by the collection itself.
                nodeToItems = value;
                OnPropertyChanged("NodeToItems");
            }
        }

        /// <summary>
        /// A node under a component's node (its outputs), not a component's own node.
        /// </summary>
        public bool IsSubNode { get; set; }

        /// <summary>
        /// The node's component type: TypeID.
        /// </summary>
        public ComponentType ComponentType
        {
            get { return TypeID; }
            set { TypeID = value; }
        }
    }
}
