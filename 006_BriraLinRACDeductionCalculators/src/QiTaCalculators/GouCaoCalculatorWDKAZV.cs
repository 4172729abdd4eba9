/*
 * Registers a deduction calculator for ComponentType.GouCao under key "WDKAZV" that adds no
 * members, so every calculation step comes from BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;

    /// <summary>
    /// NonShared gives each MEF import its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "WDKAZV")]
    public class GouCaoCalculatorWdkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
