/*
 * Exported as the GuoLiang initialization calculator under key "Sz"; the NonShared policy gives
 * each import its own instance, and the inherited calculation produces the result.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.LiangCalculators;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// 门窗-高度（过梁-Sz-高度）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "Sz")]
    public class CalGuoLiangSz : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Selects CalType.Height, so this key yields whatever the base class's Height branch
        /// computes.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c, CalType.Height);
        }
    }
}
