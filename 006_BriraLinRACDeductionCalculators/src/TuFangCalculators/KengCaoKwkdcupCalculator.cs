/*
 * Registers BaseDeductionCalculator's behaviour, unchanged, as the AR_TF_KWKK calculator for the
 * key "KWKDCUP"; the class adds no members, so every call goes to the base class.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "KWKDCUP")]
    public class KengCaoKwkdcupCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
