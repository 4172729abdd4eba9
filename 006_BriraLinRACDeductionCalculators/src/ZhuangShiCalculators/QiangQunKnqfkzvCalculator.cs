/*
 * Declares the QIANGQIAO deduction calculator keyed "KNQFKZV", built on
 * BaseZhuangShiDeductionCalculator with its own DedcutCompoent override.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared creation, MEF hands each import a fresh instance, so no instance state passes
    /// from one consumer to another.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "KNQFKZV"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunKnqfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
