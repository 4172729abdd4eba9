using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.Core.DB.Assembly
{
    /// <summary>
    /// The deduction rule items made for imported model rules, with the rule's name, component type and
    /// the names of the expressions they add.
    /// </summary>
    public class RemodelDeDuctionRuleInfo
    {
        public List<DeductionRuleItem> RuleItems { get; set; }

        public int DedComponentTypeId { get; set; }

        public string DedRuleName { get; set; }

        public string ExpressionStringName { get; set; }
    }
}
