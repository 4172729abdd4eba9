/*
 * Declares the GouCao deduction calculator for "WKLV" as an IDeductionCalculator export. All of
 * its behaviour comes unchanged from BaseDeductionCalculator, and every MEF import gets a new
 * instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "WKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
