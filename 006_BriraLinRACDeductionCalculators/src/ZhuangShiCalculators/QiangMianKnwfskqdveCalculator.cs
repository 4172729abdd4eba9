/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKQDVE". It loops
 * over the deduction option components and adds the QmqdNumHelper Kzv results to the four Indoor
 * totals of the intermediate result. The remaining members come unchanged from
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Each component adds one value to each Indoor field, accumulating with +=. For example,
        /// items giving run-shi lengths 2.0 and 3.0 raise a starting 1.0 to 6.0, and an empty list
        /// adds nothing.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.IndoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKzvLiangCMJFun(item);
                result.IndoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKzvKKzhuangShiMJFun(item);
                result.IndoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKzvChangDu(item);
                result.IndoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKzvRunShiMian(item);
            }
        }
    }
}
