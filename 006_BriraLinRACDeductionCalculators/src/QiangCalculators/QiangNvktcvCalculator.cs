/*
 * Exports a deduction calculator that picks instances through DeductHelper.GetComponentsByDic,
 * using the inherited DeductSourceTypes and DeductTargetTypes plus a predicate. It then corrects
 * them in one batch with the utility mapped under GlobalString.twoFaceSkm and the inherited
 * DeductInterType.
 */
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Core.DB.Rules;
    using BriraLin.RAC.Geometry;
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.柱, "NVKTCV")]
    public class QiangNvktcvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Only instances for which CorrectUtility.IsExsitWaiHouZhuangShi returns true pass the
            // filter.
            var qiangJcts = DeductHelper.GetComponentsByDic(i, DeductSourceTypes, DeductTargetTypes, q => CorrectUtility.IsExsitWaiHouZhuangShi(q));
            if (qiangJcts.IsNullOrEmpty())
                return;
            // The mapping is looked up only after the empty check, so nothing is fetched when no
            // instance matched.
            CorrectComponents(qiangJcts, ICorrectUtilityHelper.styleToCorrectUtilityMapping[GlobalString.twoFaceSkm], DeductInterType);
        }
    }
}
