/*
 * Supplies a Qiang deduction calculator keyed "NVKDFV" whose DedcutCompoent override takes no
 * action, so the InterResult passed in comes back unchanged.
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
    /// NonShared makes MEF build a new instance for each import instead of sharing one.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkdfvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }

        public QiangNvkdfvCalculator()
        { 
        
        }

    }
}
