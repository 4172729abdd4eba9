/*
 * Computes the Gangjinzhidi "SD" value by adding the excavation height from GetWatuFangHight to
 * the thickness returned by GetBiaogao. The sum is then converted through GetResult into the
 * component's unit.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    ///  独基成台顶部深度计算器。
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"SD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanSdCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        /// <summary>
        /// 计算并提供截面类型的初始化计算器计算接口。
        /// </summary>
        /// <param name="c">计算器参数。</param>
        /// <returns>初始化结果。</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //挖土方高度
            decimal hight = BaseCalculator.GetWatuFangHight(c);
            //厚度（上下标高的差值）
            decimal hou = BaseCalculator.GetBiaogao(c);
            // For example, a thickness of 500 and a height of 200 give 700 before GetResult
            // converts it to c.Component.Unit.
            return GetResult(UnitCalc.Add(hou, hight), c.Component.Unit);
        }
        #endregion
    }
}
