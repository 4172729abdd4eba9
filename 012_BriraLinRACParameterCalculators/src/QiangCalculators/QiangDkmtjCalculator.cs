/*
 * Provides the DKMTJ wall calculator to MEF as a non-shared part, so each import gets its own
 * instance, and makes Calculate a thin pass-through to the base class.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators
{
    /// <summary>
    /// 瓷砖墙地面面积(m²)
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Wall, "DKMTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDkmtjCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// Hands f, i and o to Get with FinishActions.ScalarActions and returns its bool as is.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return Get(f, i, o, FinishActions.ScalarActions);
        }
    }
}
