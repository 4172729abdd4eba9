/*
 * Supplies a Qiang deduction calculator keyed "NVKTZTV" that overrides nothing, so all its
 * behaviour comes from BaseDeductionCalculator; its constructor takes no action.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public QiangNvktztvCalculator()
        { 

        }
    }
}
