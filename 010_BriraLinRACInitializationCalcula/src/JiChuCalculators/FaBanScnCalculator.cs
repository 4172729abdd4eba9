/*
 * Supplies the Gangjinzhidi "SCN" initialization value as a constant. Calculate ignores the
 * options and returns an InterResult carrying the literal "2500" in ParseValue, leaving Unit
 * untouched.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基成台顶面宽计算器
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"SCN")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScnCalculator : BaseCalculator, IInitializationCalculator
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
            // Nothing is read from c, so changes to component data have no effect on this result.
            result.ParseValue = "2500";
            return result;
        }
        #endregion
    }
}
