/*
 * Inherits all logic from BaseDeductionCalculator and only adds export metadata, namely
 * IDeductionCalculator, ComponentType.CompoundStructure and "VKBV". The NonShared policy stops MEF
 * from reusing one instance across imports.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "VKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanVkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
