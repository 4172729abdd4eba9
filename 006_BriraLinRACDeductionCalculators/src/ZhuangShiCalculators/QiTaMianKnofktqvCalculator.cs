/*
 * Registers a QiTaMian deduction calculator for one code, and its own deduction method contains
 * only whitespace, so it does nothing.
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
    /// The type and code pair identifies this export, and with NonShared, MEF creates a separate
    /// instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// There are no statements and no base call, so neither argument is used and the result
        /// stays as it was passed in.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
