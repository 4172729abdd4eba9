/*
 * Copies the GdSkdvvQTtvnkk value held for kgotwq.VNft890_ on the options into the result's
 * GdSkdvvQTtvnkk under the same key.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 门槽扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKMCV")]
    public class GouZaoZhuSkmcvCalculators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Only when StwtU returns true for the key is the value read with neRI and written
            // with ayeyK; otherwise no entry is added to the result.
            if (i.GdSkdvvQTtvnkk.StwtU(i.kgotwq.VNft890_))
            {
                o.GdSkdvvQTtvnkk.ayeyK(i.kgotwq.VNft890_, i.GdSkdvvQTtvnkk.neRI(i.kgotwq.VNft890_));
            }
        }
    }
}
