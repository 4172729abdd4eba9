/*
 * Exports an IDeductionCalculator keyed "SKJLV" under ComponentType.Kolonn. It derives straight
 * from BaseDeductionCalculator, bypassing LiangDeductionCalculator, and defines no members of its
 * own.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;


using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// Under NonShared, MEF returns a separate instance for each import, so state held by
    /// BaseDeductionCalculator is never shared between consumers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Kolonn, "SKJLV")]
    public class LiangSkjlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
