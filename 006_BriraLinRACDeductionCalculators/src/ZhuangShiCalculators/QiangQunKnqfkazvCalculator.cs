/*
 * Declares the QIANGQIAO deduction calculator keyed "KNQFKAZV", built on
 * BaseZhuangShiDeductionCalculator with its own DedcutCompoent override.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared creation, MEF supplies a fresh instance to each import, so no instance state
    /// is shared between consumers.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "KNQFKAZV"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunKnqfkazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
