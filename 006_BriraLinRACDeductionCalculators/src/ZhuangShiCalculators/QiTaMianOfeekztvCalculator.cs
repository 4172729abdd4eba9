/*
 * Registers a non-shared deduction calculator for ComponentType.QiTaMianOfeekztv that declares no
 * members, so all its behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianOfeekztv, "OFEKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfeekztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
