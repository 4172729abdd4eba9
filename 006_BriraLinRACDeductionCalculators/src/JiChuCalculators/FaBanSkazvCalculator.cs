/*
 * Exports a deduction calculator for concrete form boards under the code SKAZV. It overrides
 * nothing, so every result comes from BaseDeductionCalculator, and NonShared gives each import its
 * own instance.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanSkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkazvCalculator()
        {
        }
    }
}
