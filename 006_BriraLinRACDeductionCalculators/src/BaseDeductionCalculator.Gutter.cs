using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The components meeting the host that are through slots (hidden structure Slot).</summary>
        protected IList<ModelInstance> GetThroughSlot(CalculatorOptions i)
        {
            return GetIntersectComponents(i).Where(c => c.CustomDataGroup.ContainsHiddenStructureType(HiddenStructureType.Slot)).ToList();
        }

        /// <summary>The components meeting the host that are through brackets (hidden structure ThroughBracket).</summary>
        protected IList<ModelInstance> GetThroughClip(CalculatorOptions i)
        {
            return GetIntersectComponents(i).Where(c => c.CustomDataGroup.ContainsHiddenStructureType(HiddenStructureType.ThroughBracket)).ToList();
        }
    }
}
