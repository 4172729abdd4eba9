/*
 * Deduction calculator exported for ComponentType.JT_WALLSURFACE under key "KWWFSKAZV". For each
 * component of the deduction options, it adds the four QmqdNumHelper Kglv results to the Indoor
 * totals of the intermediate result. These are the same methods the "KWWFSKGLV" calculator sends
 * to the Outdoor totals. Selection and other members come from BaseZhuangShiDeductionCalculator.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KWWFSKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfskazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Wraps i and o in their ZhuangShi views, then sums per item with +=. Earlier Indoor
        /// values are therefore kept, and if there are no components, nothing changes.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var options = new ZhuangShiDeduction(i);
            var result = new ZhuangShiInterResult(o);

            foreach (var item in options.Components)
            {
                result.IndoorDeductLiangChaoMianJi += QmqdNumHelper.CalQmqdbsKglvLiangCMJFun(item);
                result.IndoorDeductZhuangShiMianJi += QmqdNumHelper.CalQmqdbsKglvKKzhuangShiMJFun(item);
                result.IndoorDeductRunShiLength += QmqdNumHelper.CalQmqdbsKglvChangDu(item);
                result.IndoorDeductRunShiArea += QmqdNumHelper.CalQmqdbsKglvRunShiMian(item);
            }
        }
    }
}
