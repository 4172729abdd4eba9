/*
 * Exposes a wall parameter calculator keyed CGVJF to MEF, where NonShared creation gives each
 * import its own instance, and leaves all computation to the base Get.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators
{
    /// <summary>
    /// 增减墙顶部高度
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Wall, "CGVJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangCgvjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// Forwards f, i and o to Get with FinishActions.ScalarActions and returns whatever bool
        /// Get yields.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return Get(f, i, o, FinishActions.ScalarActions);
        }
    }
}
