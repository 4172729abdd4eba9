/*
 * Exported as the GuoLiang initialization calculator under key "Sdi"; the NonShared policy gives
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
    /// 门窗-高度（过梁-Sdi-砌体搁置高度）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "Sdi")]
    public class CalGuoLiangSdi : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Selects CalType.Height, the same type the Sd export passes, so both keys run the same
        /// base calculation.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c, CalType.Height);
        }
    }
}
