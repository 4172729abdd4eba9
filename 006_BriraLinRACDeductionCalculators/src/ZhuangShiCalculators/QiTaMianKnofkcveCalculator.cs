/*
 * Registers a QiTaMian deduction calculator for one code, and that code's deduction step is
 * overridden with an empty method.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The type and code pair selects this calculator, and the NonShared policy on the next line
    /// gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override is empty and calls no base code, so o is left exactly as it was passed in.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
