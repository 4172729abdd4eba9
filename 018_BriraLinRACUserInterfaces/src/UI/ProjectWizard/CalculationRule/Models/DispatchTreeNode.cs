using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// An output node of the output trees: its code, name and sub-items.
    /// </summary>
    public class DispatchTreeNode : ProjectOutputTreeNode
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public IList<string> SubList { get; set; }
    }
}
