/*
 * Supplies a Qiang deduction calculator keyed "NVKFKV" whose DedcutCompoent override takes no
 * action, so the InterResult stays as the caller passed it.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives every import a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKFKV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkfkvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        public QiangNvkfkvCalculator()
        { 
        
        }
    }
}
