/*
 * Registers the SKBDV concrete form board deduction calculator. It adds no members, so all of its
 * behaviour is inherited from BaseDeductionCalculator, and a new instance is created for each
 * import.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ConcreteFormBoard, "SKBDV")]
    public class FaBanSkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
[MethodImpl(MethodImplOptions.NoInlining)]
        public FaBanSkbdvCalculator()
        {
        }
    }

}
