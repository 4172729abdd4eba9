/*
 * Exported as the SK deduction calculator for key SKXBV, with a new instance per import; with no
 * members of its own, it behaves exactly as BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKXBV")]
    public class LiangSkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
