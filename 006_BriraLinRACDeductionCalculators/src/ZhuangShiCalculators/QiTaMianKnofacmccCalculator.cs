/*
 * Exports a calculator for ComponentType.QiTaMian under one code string, and its deduction step is
 * an empty override.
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
    /// Registration depends on the component type and code pair. The NonShared policy on the next
    /// line means no instance is reused.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFACMCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Nothing runs here. The base deduction is not called, and o is returned unchanged to the
        /// caller.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
