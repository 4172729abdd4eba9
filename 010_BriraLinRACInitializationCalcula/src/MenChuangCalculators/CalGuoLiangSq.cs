/*
 * Exported as the GuoLiang initialization calculator under key "Sq"; the NonShared policy gives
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
    /// 门窗-高度（过梁-Sq-上部砌体高度）
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "Sq")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalGuoLiangSq : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Selects CalType.Height, so this key yields whatever the base class's Height branch
        /// computes.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c,CalType.Height);
        }
    }
}
