/*
 * Exports the MWQFSKZV calculator for room work-plane finish openings; DedcutCompoent is
 * overridden with an empty body, so the BaseZhuangShiDeductionCalculator deduction step never runs
 * through this class.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Because of NonShared, each import gets a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RoomWorkPlaneFinishOpening, "MWQFSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
