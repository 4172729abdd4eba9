/*
 * Adds nothing to BaseDeductionCalculator. It only attaches export metadata, namely
 * IDeductionCalculator, ComponentType.CompoundStructure and "CKGZV", plus a NonShared creation
 * policy, so each MEF import receives a separate object.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
