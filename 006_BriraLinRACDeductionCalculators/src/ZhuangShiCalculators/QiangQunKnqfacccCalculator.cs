/*
 * Declares the QIANGQIAO deduction calculator keyed "KNQFACCC", built on
 * BaseZhuangShiDeductionCalculator with its own DedcutCompoent override.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The NonShared policy makes MEF create a separate instance for every import, so instance
    /// fields are never shared between consumers.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "KNQFACCC"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunKnqfacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
