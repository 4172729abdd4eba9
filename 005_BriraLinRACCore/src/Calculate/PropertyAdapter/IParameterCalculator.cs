/*
 * Evaluates one project parameter rule item against an intermediate result and the options,
 * returning a bool.
 */
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public interface IParameterCalculator
    {
        bool Calculate(ProjectParameterRuleItem ruleItem, InterResult interResult, CalculatorOptions args);
    }
}
