/*
 * Builds initial list data for a TiJiao component with code CLJ as two nested fills. Second-level
 * areas are combined with the base-class final list value, and that result is then combined with
 * the first-level areas for the component type.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "CLJ")]
    public class TiJiaoCljCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Arguments evaluate left to right, so GetFirstLevelArea is read before the inner
            // FillSecondLeveListBox call and its SetFinalListBoxValue(c) argument run.
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), InitHelper.FillSecondLeveListBox(c.Context, TableDictionary.GetSecondLevelArea(c.Context), base.SetFinalListBoxValue(c))) };
        }
    }
}
