/*
 * Exported as the SK deduction calculator for key SKDTV, with a new instance per import; it adds
 * no members, so every step runs as BaseDeductionCalculator defines it.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKDTV")]
    public class LiangSkdtvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
