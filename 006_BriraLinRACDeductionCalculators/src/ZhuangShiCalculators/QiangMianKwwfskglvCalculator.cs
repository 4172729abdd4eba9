/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KWWFSKGLV". It
 * iterates the option components and adds the QmqdNumHelper Kglv results to the four Outdoor
 * totals of the intermediate result, matching the "KNWFSKMCVE" calculator. All other behavior is
 * inherited from BaseZhuangShiDeductionCalculator.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KWWFSKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfskglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Each item adds one value to each Outdoor field with +=. Totals already in the result are
        /// kept, and an empty component list adds nothing.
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
