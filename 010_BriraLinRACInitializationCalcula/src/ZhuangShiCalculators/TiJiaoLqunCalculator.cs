/*
 * Creates initial list data for a TiJiao component with code LTJ. Second-level areas and the
 * inherited final list value go through FillSecondLeveListBox, and the result is then merged with
 * first-level areas by FillFirstLevelAreaListBox.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "LTJ")]
    public class TiJiaoLqunCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The ComponentType passed to GetFirstLevelArea decides which first-level rows feed
            // the outer call. The second-level lookup takes only the context.
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), InitHelper.FillSecondLeveListBox(c.Context, TableDictionary.GetSecondLevelArea(c.Context), base.SetFinalListBoxValue(c))) };
        }
    }
}
