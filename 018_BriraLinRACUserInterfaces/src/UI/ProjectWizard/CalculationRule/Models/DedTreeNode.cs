using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A component tree node that carries the deduction rules shown for that node.
    /// </summary>
    public class DedTreeNode : ComponentTreeNode
    {
        private IList<DeductionRuleData> nodeToItems;
        /// <summary>
        /// Raises no change notification, so replacing the list after binding does not refresh the
        /// screen. Edits inside the list are only seen if the list itself notifies.
        /// </summary>
        public IList<DeductionRuleData> NodeToItems
        {
            get
            {
                return this.nodeToItems;
            }
            set
            {
                // The check compares references only, so assigning a different list with equal
                // contents still replaces the stored list.
                if (this.nodeToItems != value)
                {
                    this.nodeToItems = value;
                }
            }
        }
        public DedTreeNode()
        {
        }

        /// <summary>
        /// A node of the component group tree: its component type and name.
        /// </summary>
        public DedTreeNode(ComponentTypeSelectableTreeNode node)
        {
            TypeID = node.Type;
            NodeName = node.Name;
        }

        /// <summary>The rules under the node, each with the component nodes it applies to.</summary>
        public IList<DedTreeNode> Rules { get; set; } = new List<DedTreeNode>();

        public bool DisplayAsExp { get; set; }

        public int RuleId { get; set; }

        /// <summary>How the tree shows the node (a brush); null for the default.</summary>
        public object BackColor { get; set; }

        public string ID { get; set; }

        /// <summary>
        /// Set once the rule screen has selected in this top-level node.
        /// </summary>
        public bool IsInitialized { get; set; }

        public string Attribute { get; set; }

        public string Operation { get; set; }

        public string Value { get; set; }

        public string DeductionValue { get; set; }
    }
}
