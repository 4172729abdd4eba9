/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKCVE". For each
 * component in the deduction options, it adds four values from the QmqdNumHelper Kgv methods to
 * the four Outdoor totals of the intermediate result. Its other members come from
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Builds the ZhuangShi views over i and o, then adds with +=, so totals already in the
        /// result are kept. For example, a starting 0.5 plus items giving 1.2 and 0.8 ends at 2.5.
        /// An empty component list leaves the totals unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.OutdoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKgvLiangCMJFun(item);
                result.OutdoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKgvKKzhuangShiMJFun(item);
                result.OutdoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKgvChangDu(item);
                result.OutdoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKgvRunShiMian(item);
            }
        }
    }
}
