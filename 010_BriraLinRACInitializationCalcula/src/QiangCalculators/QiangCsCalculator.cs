/*
 * Produces the CS result for a Qiang instance. When the instance's SlDhd property exists and
 * equals exactly 0.0, the parameter rule item stored under CalculatorKeys.Cssz is passed with the
 * result object to the Qiang Cssz calculator from ParameterCalculatorFactory, which fills that
 * result in place.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared makes the container create a new calculator for each import, and the export
    /// registers it for ComponentType.Qiang under the "CS" key.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "CS")]
    class QiangCsCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult(CalculatorKeys.Cs);
            var hd = RevitModel.ComponentPropertyMgr.GetProperty(options.CurrentInstance, PropertyDefines.SlDhd, options.IsQd);
            // A missing or non-zero SlDhd skips the rule entirely, so the result goes back with
            // only its key set.
            if (hd != null && hd.Value.Equals(0.0))
            {
                var parameterRuleItem = RevitModel.ProjParameterRuleMgr.GetParameterRuleItem(
                    options.CurrentInstance,
                    CalculatorKeys.Cssz, options.IsQd);
                if (parameterRuleItem != null)
                {
                    var calculator = ParameterCalculatorFactory.GetProduct(
                        ComponentType.Qiang,
                        CalculatorKeys.Cssz);
                    calculator.Calculate(parameterRuleItem, result, options);
                }
            }

            return result;
        }
    }
}
