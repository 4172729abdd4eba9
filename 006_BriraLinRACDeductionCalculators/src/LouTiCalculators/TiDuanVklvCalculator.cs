/*
 * Exports unchanged BaseDeductionCalculator behaviour as an IDeductionCalculator under
 * ComponentType.CompoundStructure with the key "VKLV". No members are overridden, and the
 * NonShared policy gives every import its own calculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "VKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanVklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
