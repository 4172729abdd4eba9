using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A component tree node that carries the parameter rules shown for that node.
    /// </summary>
    public class ParamTreeNode : ComponentTreeNode
    {
        private IList<ParamRuleData> nodeToItems;
        /// <summary>
        /// Replacing the list raises no change notification, so the screen must already hold the
        /// new list, or rebind, to show it.
        /// </summary>
        /// <summary>The node's id (its quantity item's).</summary>
        public string Id { get; set; }

        /// <summary>How the tree shows the node (a brush); null for the default.</summary>
        public object BackColor { get; set; }

        public IList<ParamRuleData> NodeToItems
        {
            set
            {
                if (this.nodeToItems != value)
                {
                    this.nodeToItems = value;
                }
            }
            get
            {
                return this.nodeToItems;
            }
        }
        public ParamTreeNode()
        {
        }
    }
}
