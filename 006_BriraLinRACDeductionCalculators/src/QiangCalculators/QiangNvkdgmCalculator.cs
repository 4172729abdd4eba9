/*
 * Supplies a Qiang deduction calculator keyed "NVKDGM" whose DedcutCompoent override takes no
 * action and writes nothing into the InterResult it receives.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// Under the NonShared policy, each import gets its own instance, so instances share no state.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKDGM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkdgmCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        public QiangNvkdgmCalculator()
        { 
        
        }
    }
}
