/*
 * Registers a wall calculator under the key CGMJF for MEF, which creates a new instance for each
 * import, and hands all of its work to the base Get with the scalar finish actions.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RAC.Core.DB.Enum;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators
{
    /// <summary>
    /// 踢脚线铺贴面积(m²)
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Wall, "CGMJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangCgmjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// Passes f, i and o through as given and returns the bool from Get unchanged.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return Get(f, i, o, FinishActions.ScalarActions);
        }
    }
}
