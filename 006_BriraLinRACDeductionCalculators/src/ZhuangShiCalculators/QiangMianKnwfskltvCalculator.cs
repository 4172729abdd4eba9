/*
 * Registers a deduction calculator for ComponentType.JT_WALLSURFACE under key "KNWFSKLTV" that
 * declares no members, so each call falls through to BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With NonShared, MEF creates a separate instance for every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JT_WALLSURFACE, "KNWFSKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKnwfskltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
