/*
 * Registers an empty ring-beam calculator under key SKZV whose behaviour comes entirely from
 * BaseDeductionCalculator, with a new instance for each import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
