/*
 * Exports a concrete form board deduction calculator keyed SKFBV. It defines no overrides, so it
 * behaves exactly as BaseDeductionCalculator does, and each import gets a separate instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKFBV")]

    public class FaBanSkfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkfbvCalculator()
        {
        }
    }
}
