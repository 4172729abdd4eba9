/*
 * Declares nothing beyond its attributes, so BaseDeductionCalculator supplies all behaviour.
 * Export metadata names IDeductionCalculator, ComponentType.CompoundStructure and "VKLOVE", and
 * each MEF import gets a fresh instance under NonShared.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "VKLOVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanVkloveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
