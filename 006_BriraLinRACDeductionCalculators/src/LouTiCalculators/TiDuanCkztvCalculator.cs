/*
 * An empty BaseDeductionCalculator subclass whose export metadata names IDeductionCalculator,
 * ComponentType.CompoundStructure and "CKZTV". Since nothing is overridden, base behaviour
 * applies, and MEF creates a separate instance for every import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
