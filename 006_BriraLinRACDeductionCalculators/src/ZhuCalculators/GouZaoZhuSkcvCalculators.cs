/*
 * Copies the SkTDJuZke value held for kgotwq.VNft890_ on the options into the result's SkTDJuZke
 * under the same key.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 砼强度扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKCV")]
    public class GouZaoZhuSkcvCalculators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Only when StwtU returns true for the key is a value read with neRI and written with
            // ayeyK; otherwise the result gets no entry from this calculator.
            if (i.SkTDJuZke.StwtU(i.kgotwq.VNft890_))
            {
                o.SkTDJuZke.ayeyK(i.kgotwq.VNft890_, i.SkTDJuZke.neRI(i.kgotwq.VNft890_));
            }
        }
    }
}
