/*
 * Exported as the GuoLiang initialization calculator under key "VPBH"; the NonShared policy gives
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
    /// 门窗-过梁碰数
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "VPBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalGuoLiangVpbh : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Passes the options through unchanged and selects the VPBH calculation type.
            return Calculate(c,CalType.VPBH);
        }
    }
}
