/*
 * Exports, under ComponentType.RST and the key "NSKTCV", a calculator derived from
 * BaseDeductionCalculator rather than from BaseQiangCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNsktcvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override is empty, so it replaces the base deduction step and leaves o unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
