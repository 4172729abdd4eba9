/*
 * Prepares initial list data for a TiJiao component exported under code Vtj. The base final list
 * value is merged into second-level areas, then into first-level areas chosen by the component
 * type, and the result is wrapped in an InterResult.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "Vtj")]
    public class TiJiaoVqunCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The first-level fill receives the inner fill's result, not the raw final list value.
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), InitHelper.FillSecondLeveListBox(c.Context, TableDictionary.GetSecondLevelArea(c.Context), base.SetFinalListBoxValue(c))) };
        }
    }
}
