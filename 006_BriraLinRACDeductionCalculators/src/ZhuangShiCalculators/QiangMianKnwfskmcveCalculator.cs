/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKMCVE". For each
 * component of the deduction options, it sums the QmqdNumHelper Kglv results into the four Outdoor
 * fields of the intermediate result. Everything else is inherited from
 * BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Builds ZhuangShi views of both arguments and accumulates per item with +=, so existing
        /// Outdoor totals are added to rather than reset. With no components, the totals stay as
        /// they were.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.OutdoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKglvLiangCMJFun(item);
                result.OutdoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKglvKKzhuangShiMJFun(item);
                result.OutdoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKglvChangDu(item);
                result.OutdoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKglvRunShiMian(item);
            }
        }
    }
}
