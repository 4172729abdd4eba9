/*
 * Registers a QiTaMian deduction calculator under one code, and its deduction override performs no
 * work on its result.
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
    /// The component type and code act as the lookup key, and the NonShared policy on the next line
    /// means instances are never shared.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override is empty with no base call, so o comes back unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
