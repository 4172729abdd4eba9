/*
 * Computes the Gangjinzhidi "ST" value directly from the elevation returned by GetBiaogao, with no
 * further arithmetic, and converts it through GetResult into the component's unit.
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
    /// 独基成台标高计算器。
    /// <remarks>
    /// 对于其顶边标高的计算同样取覆盖高度属性的绝对值。统一标高的绝对值。
    /// </remarks>   
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"ST")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanStCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        /// <summary>
        /// 计算并提供截面类型的初始化计算器计算接口。
        /// </summary>
        /// <param name="c">计算器参数。</param>
        /// <returns>初始化结果。</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            // This GetBiaogao call passes no unit, unlike the calls in the volume calculators. The
            // unit enters only through the GetResult call.
            decimal biaogao = BaseCalculator.GetBiaogao(c);
            return GetResult(biaogao, c.Component.Unit);
        }
        #endregion
    }
}
