/*
 * Exports, under ComponentType.RST and the key "NSKBV", a deduction calculator that declares no
 * members, so all of its behavior comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
