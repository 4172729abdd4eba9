/*
 * Registers a non-shared deduction calculator for ComponentType.QiTaMianOfeekyxv that declares no
 * members, so all its behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianOfeekyxv, "OFEKYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfeekyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
