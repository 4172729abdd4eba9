/*
 * Wall calculator exported for the key DKCBF, with MEF building a fresh instance per import; the
 * class keeps no state and only calls into the base Get.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators
{
    /// <summary>
    /// 墙地面防水高度
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Wall, "DKCBF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDkcbfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// The result of Get with the scalar finish actions is passed straight back to the caller.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return Get(f, i, o, FinishActions.ScalarActions);
        }
    }
}
