/*
 * Registers a non-shared deduction calculator for ComponentType.QiTaMianMnofekybv that declares no
 * members, so all its behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianMnofekybv, "MNOFEKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
