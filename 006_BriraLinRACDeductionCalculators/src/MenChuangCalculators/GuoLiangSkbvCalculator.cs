/*
 * Declares a calculator that only registers itself and inherits all of its behaviour from
 * BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.MenChuangCalculators
{
    /// <summary>
    /// The NonShared policy gives each MEF import its own instance; the export uses GUOLIANG_VISUAL
    /// and the key "SKBV".
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GUOLIANG_VISUAL, "SKBV")]
    public class GuoLiangSkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
