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
