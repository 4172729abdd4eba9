/*
 * Computes a profile property as the smallest Radial value among the items that c.Obj(_.BG).繪圖範圍
 * yields for c.Floor, and wraps it in an InterResult.
 */
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// NonShared makes MEF create a fresh instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "H")]
    public class HeightCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // With no items, Min throws, or returns null if Radial is nullable.
            return new InterResult(c.Obj(_.BG)
                .繪圖範圍(c.Floor)
                .Min(e => e.Radial));
        }
    }
}
