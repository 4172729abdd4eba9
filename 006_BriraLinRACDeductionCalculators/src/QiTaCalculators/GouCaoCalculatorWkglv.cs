/*
 * Registers the GouCao deduction calculator for "WKGLV". It declares no members, so all deduction
 * logic is inherited from BaseDeductionCalculator, and each MEF import receives its own object.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao,"WKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWkglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
