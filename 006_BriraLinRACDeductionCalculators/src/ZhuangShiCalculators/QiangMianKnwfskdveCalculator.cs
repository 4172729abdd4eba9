/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKDVE". It walks
 * the option components and adds the QmqdNumHelper Kzv results to the four Outdoor totals of the
 * intermediate result. Component selection and other members are inherited from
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Each item adds one value to each of the four Outdoor fields. Because += is used, the
        /// fields must already hold their starting values, and no components means no change.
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
