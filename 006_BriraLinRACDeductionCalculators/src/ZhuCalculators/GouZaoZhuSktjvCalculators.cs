/*
 * Supplies the elements to deduct for this pairing by taking the ZhuanTi instances from TruuO.YUt
 * and passing them through kgotwq.txyto.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 砖砼结构扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKTJV")]
    public class GouZaoZhuSktjvCalculators : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Whatever txyto returns for the ZhuanTi instances is returned unchanged; an empty
        /// candidate list gives an empty result.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.kgotwq.txyto(i.TruuO.YUt(ComponentType.ZhuanTi));
        }
    }
}
