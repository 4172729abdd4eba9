/*
 * Deduction calculator for code SKNCQV that declares nothing of its own, so every behavior comes
 * from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using PvLogiciels;
using System.ComponentModel.Design;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The ComponentType using directive lets this export name the plate type without the full
    /// namespace.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompPlateExtendedValidX, "SKNCQV")]
    public class ShuXuanBanDeductorSkncqv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
