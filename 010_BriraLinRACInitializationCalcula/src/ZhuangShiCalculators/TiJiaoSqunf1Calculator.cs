/*
 * Supplies the starting list data for a TiJiao component exported under code STJf1. It calls
 * InitHelper.SetForthLevelAreaCombobox with the request's context, result array, database services
 * and component type, plus inherited element, code, project and name values.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "STJf1")]
    public class TiJiaoSqunf1Calculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // c.ResultJArray and c.RDBServices reach only this helper. The two-level fill
            // calculators in this folder do not pass them on.
            return new InterResult { CalculateResult = InitHelper.SetForthLevelAreaCombobox(c.Context, c.ResultJArray, c.RDBServices, c.ComponentType, base.SetFinalListBoxValue(c), base.CurrentElementId, base.ComponentCode, base.CurrentProjectId, base.CurrentComponentName) };
        }
    }
}
