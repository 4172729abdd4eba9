/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KWWFSKGZV". For every
 * component of the deduction options, it adds the QmqdNumHelper Kzv results to the four Outdoor
 * totals of the intermediate result, the same arithmetic as the "KWWFSKQLV" calculator. Other
 * members come from BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KWWFSKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfskgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Accumulates with += rather than assigning, so a starting 0.4 plus one item's 0.6 gives
        /// 1.0. With no components, the Outdoor fields keep their prior values.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.OutdoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKzvLiangCMJFun(item);
                result.OutdoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKzvKKzhuangShiMJFun(item);
                result.OutdoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKzvChangDu(item);
                result.OutdoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKzvRunShiMian(item);
            }
        }
    }
}
