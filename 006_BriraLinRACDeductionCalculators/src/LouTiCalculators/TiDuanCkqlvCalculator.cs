/*
 * Carries only export metadata, namely IDeductionCalculator, ComponentType.CompoundStructure and
 * "CKQLV", with a NonShared policy. Everything it computes comes from BaseDeductionCalculator, and
 * each MEF import receives its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkqlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    { 
    }
}
