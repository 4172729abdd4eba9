/*
 * Supplies a Qiang deduction calculator keyed "NVKZTV" that overrides nothing, so
 * BaseDeductionCalculator supplies all its behaviour; its constructor takes no action.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public QiangNvkztvCalculator()
        { 

        }
    }
}
