/*
 * Registers the TJJF wall calculator with MEF as a non-shared part and routes every Calculate call
 * to the base Get, keeping no fields of its own.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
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
    /// 踢脚线铺贴高度(mm)
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Wall, "TJJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangTjjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// Get receives the scalar finish actions, and its bool is returned unchanged, so success
        /// or failure is decided entirely in the base class.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return Get(f, i, o, FinishActions.ScalarActions);
        }
    }
}
