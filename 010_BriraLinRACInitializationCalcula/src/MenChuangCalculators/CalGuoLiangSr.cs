/*
 * Exported as the GuoLiang initialization calculator under key "SR"; the NonShared policy gives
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
    /// 门窗-高度（过梁-SR-支座内挑长度）
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "SR")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalGuoLiangSr : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Selects CalType.Height rather than a length-specific type, so the result comes from the
        /// base class's Height branch.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c,CalType.Height);
        }
    }
}
