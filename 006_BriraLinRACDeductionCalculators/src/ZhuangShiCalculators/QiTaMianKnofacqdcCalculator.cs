/*
 * Registers a QiTaMian deduction calculator through MEF for one code, and its own deduction method
 * does nothing.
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
    /// The exported contract is IDeductionCalculator, and the type and code pair identify this
    /// calculator. NonShared means a new instance is made for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body is empty and there is no base call, so running the deduction for this code
        /// changes nothing in o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
