/*
 * Computes a profile property as the largest Radial value among the items that c.Obj(_.BG).繪圖範圍
 * yields for c.Floor, the Max counterpart of the H calculator's Min.
 */
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// 寬
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "B")]
    public class WidthCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // With no items, Max throws, or returns null if Radial is nullable.
            return new InterResult(c.Obj(_.BG)
                .繪圖範圍(c.Floor)
                .Max(e => e.Radial));
        }
    }
}
