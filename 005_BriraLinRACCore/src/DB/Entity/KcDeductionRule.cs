using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Entity
{
    /// <summary>
    /// A cross-storey deduction rule of a component type's quantity rule: its name, quantity item and the
    /// deduction items it refers to.
    /// </summary>
    public class KcDeductionRule
    {
        public int Id { get; set; }
        public ComponentType ComponentType { get; set; }
        public string RuleName { get; set; }
        public int QtyItemId { get; set; }
        public string GCRuleItemName { get; set; }
        public int Quantity { get; set; }
        public IList<KcDeductionRuleItem> DeductionRuleItems { get; } = new List<KcDeductionRuleItem>();

        public void ClearDeductionRuleItems()
        {
            DeductionRuleItems.Clear();
        }
    }

    public class KcDeductionRuleItem
    {
        public int RefRuleId { get; set; }
        public int RefDeditemId { get; set; }
    }

    /// <summary>A calculation rule group with the deduction rules it defines (rule id, defined id).</summary>
    public class CalculateRuleGroup
    {
        public IList<System.Tuple<int, int>> DefinedDedRules { get; } = new List<System.Tuple<int, int>>();
    }
}
