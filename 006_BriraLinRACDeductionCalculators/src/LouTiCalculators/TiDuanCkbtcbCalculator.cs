/*
 * Declares no members, so all deduction behaviour is inherited from BaseDeductionCalculator. The
 * export metadata names IDeductionCalculator, ComponentType.CompoundStructure and "CKBTCB".
 * NonShared gives each MEF import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
