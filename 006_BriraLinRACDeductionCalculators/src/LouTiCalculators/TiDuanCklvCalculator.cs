/*
 * Relies entirely on inherited BaseDeductionCalculator logic. Export metadata ties it to
 * IDeductionCalculator, ComponentType.CompoundStructure and "CKLV", and the NonShared policy means
 * no instance is shared between MEF imports.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCklvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
