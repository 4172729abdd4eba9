/*
 * Prepares initial list data for a TiJiao component exported under code MSTJ. It nests
 * FillSecondLeveListBox, which is fed second-level areas and the base final list value, inside
 * FillFirstLevelAreaListBox, which is fed first-level areas for the component type.
 */
namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The export is keyed by ComponentType.TiJiao together with the code string, so each code maps
    /// to one calculator class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IInitializationCalculator), ComponentType.TiJiao, "MSTJ")]
    public class TiJiaoMsqmCalculator : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return new InterResult { CalculateResult = InitHelper.FillFirstLevelAreaListBox(c.Context, TableDictionary.GetFirstLevelArea(c.Context, c.ComponentType), InitHelper.FillSecondLeveListBox(c.Context, TableDictionary.GetSecondLevelArea(c.Context), base.SetFinalListBoxValue(c))) };
        }
    }
}
