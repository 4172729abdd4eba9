/*
 * Declares the GouCao deduction calculator for the key "TKDGVN". It has an empty body, so
 * BaseDeductionCalculator does all the work, and MEF builds a separate instance for each import
 * because of NonShared.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "TKDGVN")]
    public class GouCaoCalculatorTkdgvn : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
