/*
 * Exports, under ComponentType.RST and the key "NSKDVE", a calculator that derives straight from
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override has an empty body, so the base deduction never runs for this key and o is
        /// not filled.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
