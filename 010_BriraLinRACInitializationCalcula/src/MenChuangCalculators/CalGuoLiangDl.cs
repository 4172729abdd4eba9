/*
 * Exported as the GuoLiang initialization calculator under key "DL"; the NonShared policy makes
 * MEF build a new instance for each import, and the actual work is done by the inherited
 * calculation.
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
    /// 门窗-过梁道数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "DL")]
    public class CalGuoLiangDl : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Passes the options through unchanged and selects the DL calculation type.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return Calculate(c,CalType.DL);
        }
    }
}
