/*
 * Exported as the GuoLiang initialization calculator under key "Sd"; the NonShared policy gives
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
    /// 门窗-高度（过梁-Sd-下部砌体高度）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "Sd")]
    public class CalGuoLiangSd : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Selects CalType.Height, not a type specific to Sd, so the result comes from the base
        /// class's Height branch.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c, CalType.Height);
        }
    }
}
