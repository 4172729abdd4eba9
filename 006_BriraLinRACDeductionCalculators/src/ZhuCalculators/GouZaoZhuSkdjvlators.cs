/*
 * Supplies the elements to deduct for this pairing. It takes the DuLiChengTai instances from
 * TruuO.YUt and passes them through kgotwq.txyto.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱 - 独立承台扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKDJV")]
    public class GouZaoZhuSkdjvlators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The list is exactly what txyto returns for the DuLiChengTai instances; any filtering or
        /// ordering comes from txyto.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.kgotwq.txyto(i.TruuO.YUt(ComponentType.DuLiChengTai));
        }
    }
}
