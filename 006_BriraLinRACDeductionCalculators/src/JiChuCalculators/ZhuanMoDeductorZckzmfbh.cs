/*
 * Picks the components to deduct from the sub-results under the parent calculator options, keeping
 * only model instances whose BhcdProperty value on ZckzmfbhImplant is above zero.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuanMo, "ZCKZMFBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckzmfbh : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Takes each InterResult in SubCalculatorType and flattens its ModelInstance
            // components through HasProtectionLength. Having no InterResult yields an empty array,
            // and ToArray fixes the list at call time.
            return (from j in i.ParentCalculatorOptions.SubCalculatorType.OfType<InterResult>()
                    from n in j.ComponentInstances.OfType<ModelInstance>()
                    where HasProtectionLength(n)
                    select n).ToArray<ModelInstance>();
        }

        public ZhuanMoDeductorZckzmfbh()
        {
        }

        private bool HasProtectionLength(ModelInstance i)
        {
            // The comparison is strict, so 0.5 passes while 0, negative values and NaN fail.
            return 0.0 < i.CountIndexGetValue(ZckzmfbhImplant.BhcdProperty, 0.0);
        }
    }
}
