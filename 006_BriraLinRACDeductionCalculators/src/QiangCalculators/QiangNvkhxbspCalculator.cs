/*
 * Supplies a Qiang deduction calculator keyed "NVKHXBSP" whose DedcutCompoent override takes no
 * action, leaving the InterResult untouched.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// Each import gets a separate instance because of the NonShared policy.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKHXBSP")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkhxbspCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        public QiangNvkhxbspCalculator()
        { 
        
        }
    }
}
