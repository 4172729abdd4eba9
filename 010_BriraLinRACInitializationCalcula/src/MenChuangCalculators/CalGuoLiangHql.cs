/*
 * Exported as the GuoLiang initialization calculator under key "HQL"; the NonShared policy gives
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
    /// 门窗-过梁混油量（只用于圆弧形门窗洞过梁）
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "HQL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalGuoLiangHql : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Passes the options through unchanged and selects the HQL calculation type on the shared
        /// base method.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c, CalType.HQL);
        }
    }
}
