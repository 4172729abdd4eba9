/*
 * Produces the Hm result for a Qiang instance. When SlDhd exists and equals exactly 0.0, the
 * parameter rule item stored under CalculatorKeys.Hmsz is passed with the result object to the
 * Qiang Hmsz calculator from ParameterCalculatorFactory, which fills that result in place.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "HM")]
    class QiangHmCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            // QiangHqcCalculator reads the value stored under this same CalculatorKeys.Hm key.
            var result = new InterResult(CalculatorKeys.Hm);
            var hd = RevitModel.ComponentPropertyMgr.GetProperty(options.CurrentInstance, PropertyDefines.SlDhd, options.IsQd);
            // A missing or non-zero SlDhd, or a missing rule item, returns the result with only
            // its key.
            if (hd != null && hd.Value.Equals(0.0))
            {
                var parameterRuleItem = RevitModel.ProjParameterRuleMgr.GetParameterRuleItem(
                    options.CurrentInstance,
                    CalculatorKeys.Hmsz, options.IsQd);
                if (parameterRuleItem != null)
                {
                    var calculator = ParameterCalculatorFactory.GetProduct(
                        ComponentType.Qiang,
                        CalculatorKeys.Hmsz);
                    calculator.Calculate(parameterRuleItem, result, options);
                }
            }

            return result;
        }
    }
}
