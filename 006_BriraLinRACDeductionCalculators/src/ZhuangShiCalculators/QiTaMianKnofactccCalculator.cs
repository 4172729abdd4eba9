/*
 * Exports a QiTaMian calculator for one code whose deduction override leaves the result untouched,
 * while inherited members still come from BaseZhuangShiDeductionCalculator.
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
    /// This calculator is registered against IDeductionCalculator by component type and code. With
    /// NonShared, MEF creates a fresh instance per request.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFACTCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Because the override is empty and no base call is made, neither argument is touched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
