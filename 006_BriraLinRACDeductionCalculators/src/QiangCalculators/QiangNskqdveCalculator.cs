/*
 * Exports, under ComponentType.RST and the key "NSKQDVE", a calculator that extends
 * BaseDeductionCalculator directly.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskqdveCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// This override does nothing, so the base deduction is replaced and no volume is written
        /// to o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
