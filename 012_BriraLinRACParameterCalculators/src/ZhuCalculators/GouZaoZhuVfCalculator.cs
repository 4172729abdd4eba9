/*
 * Registers a non-shared LiangCellWall calculator under the key "VF". Its Calculate reads none of
 * its three arguments, computes nothing and just reports success by returning true.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IParameterCalculator), Core.DB.Component.Types.ComponentType.LiangCellWall, "VF")]
    public class GouZaoZhuVfCalculator : BaseZhuCalculator, IParameterCalculator
    {
        public bool Calculate(Core.DB.ProjectDataEntity.ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return true;
        }
    }
}
