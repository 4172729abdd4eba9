/*
 * An empty subclass of BaseDeductionCalculator exported for window components under "VKLV", whose
 * behaviour is exactly the base class's, in a fresh instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKLV")]
    public class LiangVklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
