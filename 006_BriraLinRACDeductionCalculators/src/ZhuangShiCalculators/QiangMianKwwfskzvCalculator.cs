/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KWWFSKZV". For each
 * component of the deduction options, it adds the QmqdNumHelper Kzv results to the four Indoor
 * totals of the intermediate result, the same arithmetic as the "KNWFSKQDVE" calculator. Remaining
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KWWFSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Builds ZhuangShi views over i and o and sums per item with +=, so prior Indoor totals
        /// are kept. With no components, the result is left unchanged.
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
