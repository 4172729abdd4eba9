/*
 * An empty subclass of BaseDeductionCalculator, exported for IDeductionCalculator under
 * ComponentType.CompoundStructure with the key "CKBV". Every method comes from the base class, and
 * MEF creates a new instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
