/*
 * Registers a wall calculator for ComponentType.WQQ under "WSKHJV" that overrides nothing, so all
 * of its behaviour comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKHJV")]
    public class QiangWskhjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
