/*
 * Exports a GouCao deduction calculator keyed "WKBV" with an empty body. BaseDeductionCalculator
 * supplies every behaviour, and NonShared gives each MEF import a separate instance.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "WKBV")]
    public class GouCaoCalculatorWkbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
