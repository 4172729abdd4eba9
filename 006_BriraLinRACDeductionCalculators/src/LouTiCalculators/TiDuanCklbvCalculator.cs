/*
 * Has no members, so a consumer using this export, keyed "CKLBV" under
 * ComponentType.CompoundStructure, gets BaseDeductionCalculator's behaviour unchanged. NonShared
 * makes MEF build a fresh calculator for every import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCklbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
