/*
 * Exports a calculator under the key "SKTZTV" for ComponentType.StructureBeam that derives
 * directly from BaseDeductionCalculator, not LiangDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// The class declares no members, so all of its behaviour is inherited from
    /// BaseDeductionCalculator, and MEF creates a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.StructureBeam, "SKTZTV")]
    public class QuanLiangSktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
