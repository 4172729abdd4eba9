/*
 * Exports, as a non-shared component for LiangCellWall under the key "CGVJF", a calculator whose
 * Calculate ignores its rule item, result and options and returns true without setting any value.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;


namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IParameterCalculator), Core.DB.Component.Types.ComponentType.LiangCellWall, "CGVJF")]
    public class GouZaoZhuCgvjfCalculator : BaseZhuCalculator, IParameterCalculator
    {
        public bool Calculate(Core.DB.ProjectDataEntity.ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return true;
        }
    }
}
