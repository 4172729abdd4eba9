/*
 * Supplies the starting list data for a TiJiao component exported under code CLJ1. It passes the
 * request's values and several inherited base-class fields to InitHelper.SetForthLevelAreaCombobox
 * and wraps the returned value in an InterResult.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "CLJ1")]
    public class TiJiaoClj1Calculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // SetFinalListBoxValue(c) runs before the helper call starts, and its return value
            // becomes the helper's fifth argument, between the component type and the current
            // element id.
            return new InterResult { CalculateResult = InitHelper.SetForthLevelAreaCombobox(c.Context, c.ResultJArray, c.RDBServices, c.ComponentType, base.SetFinalListBoxValue(c), base.CurrentElementId, base.ComponentCode, base.CurrentProjectId, base.CurrentComponentName) };
        }
    }
}
