/*
 * Builds initial list data for a TiJiao component exported under code LTJf. The final list value
 * from the base class is folded into the second-level area list, and that list is then folded into
 * the first-level area list.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "LTJf")]
    public class TiJiaoLqmfCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Only the outer FillFirstLevelAreaListBox return is kept. The inner call's output
            // exists solely as its third argument.
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), InitHelper.FillSecondLeveListBox(c.Context, TableDictionary.GetSecondLevelArea(c.Context), base.SetFinalListBoxValue(c))) };
        }
    }
}
