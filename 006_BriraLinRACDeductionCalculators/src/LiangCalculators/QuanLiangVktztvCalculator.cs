using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// Exports a QuanLiang deduction calculator under the key "VKTZTV" with no members of its own,
    /// so every step comes from BaseDeductionCalculator. NonShared gives each import a new
    /// instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKTZTV")]
    public class QuanLiangVktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
