/*
 * Registers a LanBan deduction calculator under key SKWQV, created anew for each import, that
 * deducts only Skwqv instances from the calculation result whose Gs ratio is exactly one.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LanBan, "SKWQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanBanCalculatorSkwqv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override System.Collections.Generic.IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> GetDeductComponents(BriraLin.RAC.Core.Calculate.PropertyAdapter.CalculatorOptions i)
        {
            // The type filter runs first, so the ratio check reads Gs only on Skwqv instances; the
            // result is a new list.
            return i.StcResult.ModelInstances.Where(o=>(ComponentType)o.ComponentType == ComponentType.Skwqv).Where(o=>HasFullRatio(o)).ToList();
        }

        /// <summary>
        /// A missing Gs property or a failed double read counts as 1.0, so that instance passes; Gs
        /// 0.5 fails, and the comparison is exact.
        /// </summary>
        private bool HasFullRatio(ModelInstance instance)
        {
            ModelPropertyInstance mp = instance[PropertyType.Gs];
            double ratio = 1.0;
            if (mp != null)
            {
               var p = mp.GetValue<double>();
               ratio = p.Success ? p.Element : 1.0;
            }

            return ratio == 1.0;

        }
    }
}
