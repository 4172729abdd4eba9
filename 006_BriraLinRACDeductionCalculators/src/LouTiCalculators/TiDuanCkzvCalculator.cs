/*
 * Defines no members of its own. It exports the inherited BaseDeductionCalculator behaviour under
 * IDeductionCalculator, ComponentType.CompoundStructure and "CKZV", with NonShared giving each MEF
 * import a new object.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
