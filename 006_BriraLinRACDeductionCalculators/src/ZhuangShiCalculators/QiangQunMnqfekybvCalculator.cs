/*
 * Exports a ComponentType.QiangQun deduction calculator under the key MNQFEKYBV that adds no
 * members, so all its behaviour comes from BaseDeductionCalculator instead of
 * BaseZhuangShiDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Because the policy is NonShared, MEF builds a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQFEKYBV")]
    public class QiangQunMnqfekybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
