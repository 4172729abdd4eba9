/*
 * Supplies the Gangjinzhidi "SCBD" initialization value as a fixed result. Calculate ignores its
 * options, reads no formula or geometry, and returns an InterResult whose ParseValue is the text
 * "2500", without setting Unit.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基成台顶部标底深度计算器。
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"SCBD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScbdCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        /// <summary>
        /// 计算并提供截面类型的初始化计算器计算接口。
        /// </summary>
        /// <param name="c">计算器参数。</param>
        /// <returns>初始化结果。</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult();
            // The value is a literal string, so every component receives the same result whatever
            // c contains.
            result.ParseValue = "2500";
            return result;
        }
        #endregion
    }
}
