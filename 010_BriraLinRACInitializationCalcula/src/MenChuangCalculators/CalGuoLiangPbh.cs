/*
 * Exported as the GuoLiang initialization calculator under key "PBH"; the NonShared policy makes
 * MEF build a new instance for each import, and the inherited calculation does the work.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "PBH")]
    public class CalGuoLiangPbh : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Passes the options through unchanged and selects the PBH calculation type.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c,CalType.PBH);
        }
    }
}
