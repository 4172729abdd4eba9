/*
 * Exports a non-shared deduction calculator for the KWQFACTCC component type. It adds no members,
 * so its whole behaviour comes from the inherited decoration calculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFACTCC, "KWQFACTCC")]
    public class QiangQunKwqfactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
