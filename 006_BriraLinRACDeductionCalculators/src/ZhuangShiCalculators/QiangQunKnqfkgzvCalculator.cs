/*
 * Declares the QIANGQIAO deduction calculator keyed "KNQFKGZV", built on
 * BaseZhuangShiDeductionCalculator with its own DedcutCompoent override.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared creation, every import receives its own MEF instance, so instance state never
    /// crosses from one consumer to another.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "KNQFKGZV"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunKnqfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
