using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        private IList<ComponentInstance> _resCompoents;

        /// <summary>The components a deduction found to take parts of the item, in the order found.</summary>
        public IList<ComponentInstance> ResCompoents
        {
            get { return _resCompoents ?? (_resCompoents = new List<ComponentInstance>()); }
        }

        /// <summary>The id of the rule the result is calculated under (0 when none is named).</summary>
        public int CalcRuleId { get; set; }

        /// <summary>Takes the amount off the result's value, as a deduction.</summary>
        public void MinusUpdate(double amount)
        {
            Value -= amount;
            DeductMode = Enum.DeductMode.Deduction;
        }
    }
}
