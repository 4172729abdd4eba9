/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KNWFSKTCV". It uses
 * the same QmqdNumHelper Kgv methods as the "KNWFSKCVE" calculator, but adds the per-component
 * results to the four Indoor totals instead of the Outdoor ones. Other members are inherited from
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfsktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Values are accumulated with +=, so any totals already in the result are kept, and an
        /// empty component list leaves them unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.IndoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKgvLiangCMJFun(item);
                result.IndoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKgvKKzhuangShiMJFun(item);
                result.IndoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKgvChangDu(item);
                result.IndoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKgvRunShiMian(item);
            }
        }
    }
}
