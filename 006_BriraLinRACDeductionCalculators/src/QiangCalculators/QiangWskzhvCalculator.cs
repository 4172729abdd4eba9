/*
 * Registers a wall calculator for ComponentType.WQQ under "WSKZHV" with no overrides, so it
 * behaves exactly as BaseDeductionCalculator does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKZHV")]
    public class QiangWskzhvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
