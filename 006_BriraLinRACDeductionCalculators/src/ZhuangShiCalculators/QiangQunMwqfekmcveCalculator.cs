/*
 * Declares the QIANGQIAO deduction calculator keyed "MWQFEKMCVE", built on
 * BaseZhuangShiDeductionCalculator with its own DedcutCompoent override.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared creation, every import gets its own instance from MEF, so instance state is
    /// never shared between consumers.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QIANGQIAO, "MWQFEKMCVE"), PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangQunMwqfekmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
