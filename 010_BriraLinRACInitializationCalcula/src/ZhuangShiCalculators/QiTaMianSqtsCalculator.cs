/*
 * Exports a calculator for the QiTaM component type under key "SQTs" that passes its options to
 * the inherited CommonCalculate and returns that result.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), Types.ComponentType.QiTaM, "SQTs")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianSqtsCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Re-listing IInitializationCalculator maps interface calls here, though new hides the
        /// base Calculate only for this type.
        /// </summary>
        public new InterResult Calculate(CalculatorOptions c)
        {
            return CommonCalculate(c);
        }
    }
}
