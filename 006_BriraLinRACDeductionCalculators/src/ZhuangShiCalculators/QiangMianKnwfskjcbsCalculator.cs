/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKJCBS". It
 * overrides two steps. GetDeductComponents primes the deduction options with data chosen by the
 * project's CalculateType before selecting model instances. DedcutCompoent then adds per-item
 * QmqdNumHelper values to the four Indoor totals of the intermediate result.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Adds to the Indoor totals with +=. Values present before the call are kept, and an empty
        /// component list adds nothing.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.IndoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKgvLiangCMJFun(item);
                result.IndoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKgvKKzhuangShiMJFun(item);
                // Run-shi length and run-shi area both receive the same BsKjcFun value for each
                // item, while the two area totals above come from the Kgv methods.
                result.IndoorDeductRunShiLength += QmqdNumHelper.BsKjcFun(item);
                result.IndoorDeductRunShiArea += QmqdNumHelper.BsKjcFun(item);
            }
        }

        /// <summary>
        /// Replaces the inherited selection so the options are prepared from QmqdNumHelper data
        /// before instances are picked.
        /// </summary>
        public override System.Collections.Generic.IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var options = new ZhuangShiDeduction(i);
            // SetProperData is called on the same options object before
            // SelectDeductModelInstances. Swapping the two lines would run the selection before
            // this data is set.
            options.SetProperData(QmqdNumHelper.CalSuoYouQiangMianBsKjc(options.ProjectDeduct.CalculateType));
            return options.SelectDeductModelInstances();
        }
    }
}
