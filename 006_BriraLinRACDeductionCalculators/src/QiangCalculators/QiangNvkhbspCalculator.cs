/*
 * Supplies a Qiang deduction calculator keyed "NVKHBSP" whose DedcutCompoent override takes no
 * action on its options or InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// With NonShared creation, MEF never hands out one instance to two imports.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKHBSP")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkhbspCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        public QiangNvkhbspCalculator()
        { 
        
        }

    }
}
