/*
 * Supplies initial list data for a TianPeng component with code SG. It inherits BaseCalculator
 * rather than ZhuangShiCommomCalculator, and it fills only the first-level area list for the
 * component type, seeded with the inherited final list value.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TianPeng, "SG")]
    public class TianPengSgCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Unlike the TiJiao calculators, no second-level list is built here. The final list
            // value goes straight into the first-level fill.
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), base.SetFinalListBoxValue(c)) };
        }
    }
}
