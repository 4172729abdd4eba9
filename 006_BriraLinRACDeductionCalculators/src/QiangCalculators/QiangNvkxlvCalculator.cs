/*
 * Supplies a Qiang deduction calculator keyed "NVKXLV" whose DedcutCompoent override takes no
 * action, so the InterResult it receives stays unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkxlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }

        public QiangNvkxlvCalculator()
        {}
    }
}
