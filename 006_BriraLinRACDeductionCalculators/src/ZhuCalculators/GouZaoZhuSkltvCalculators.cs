/*
 * Supplies the elements to deduct by taking the KuaiLiao instances from TruuO.YUt and passing them
 * through kgotwq.txyto. This class derives from BaseZhuDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 块料类零星砌体扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKLTV")]
    public class GouZaoZhuSkltvCalculators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Whatever txyto returns for the KuaiLiao instances is returned unchanged; an empty
        /// candidate list gives an empty result.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.kgotwq.txyto(i.TruuO.YUt(ComponentType.KuaiLiao));
        }
    }
}
