/*
 * Produces initial list data for a TiJiao component with code STJf2. The request values and the
 * base-class fields, including the final list value, are handed to
 * InitHelper.SetForthLevelAreaCombobox in one call.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "STJf2")]
    public class TiJiaoSqunf2Calculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The base-class values are read when this line runs, so they reflect whatever the
            // base holds at the time Calculate is invoked.
            return new InterResult { CalculateResult = InitHelper.SetForthLevelAreaCombobox(c.Context, c.ResultJArray, c.RDBServices, c.ComponentType, base.SetFinalListBoxValue(c), base.CurrentElementId, base.ComponentCode, base.CurrentProjectId, base.CurrentComponentName) };
        }
    }
}
