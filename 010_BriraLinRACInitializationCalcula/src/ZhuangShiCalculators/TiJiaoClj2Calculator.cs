/*
 * Produces initial list data for a TiJiao component exported under code CLJ2. The body matches the
 * CLJ1 calculator: request and base-class values all go to InitHelper.SetForthLevelAreaCombobox.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    /// <summary>
    /// NonShared makes MEF create a separate instance for each import, so the inherited fields read
    /// in Calculate belong to that instance alone.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "CLJ2")]
    public class TiJiaoClj2Calculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return new InterResult { CalculateResult = InitHelper.SetForthLevelAreaCombobox(c.Context, c.ResultJArray, c.RDBServices, c.ComponentType, base.SetFinalListBoxValue(c), base.CurrentElementId, base.ComponentCode, base.CurrentProjectId, base.CurrentComponentName) };
        }
    }
}
