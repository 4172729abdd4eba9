/*
 * Exported as the SK deduction calculator for key SKGGLV, with a new instance per import; it
 * declares no members, so BaseDeductionCalculator supplies every step unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKGGLV")]
    public class LiangSkgglvCalculator : BaseDeductionCalculator, IDeductionCalculator {
    }
}
