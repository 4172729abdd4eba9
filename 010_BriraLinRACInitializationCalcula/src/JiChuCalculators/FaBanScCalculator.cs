/*
 * Computes the Gangjinzhidi "SC" value by adding two amounts: the excavation height from
 * GetWatuFangHight and the bottom segment from GetDiDuan. The sum is converted through GetResult
 * into the component's unit. GetFirstEdgeLoop returns the first curve loop of a face and is not
 * called by Calculate.
 */
using System.Collections.Generic;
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
    /// 独基成台顶部长度计算器。
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"SC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScCalculator : BaseCalculator, IInitializationCalculator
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
            //底段
            decimal bottem = BaseCalculator.GetDiDuan(c);
            // The sum is formed before conversion, so GetResult receives one value. For example, a
            // height of 300 and a segment of 2000 give 2300.
            InterResult result = GetResult(UnitCalc.Add(bottem, hight), c.Component.Unit);
            return result;
        }

        /// <summary>
        /// 返回面的第一个边环。
        /// </summary>
        /// <param name="c">面。</param>
        /// <returns>边的集合。</returns>
        private IEdgeArray GetFirstEdgeLoop(IFace c)
        {
            IList<IEdgeArray> eds = c.GetEdgesAsCurveLoops();
            return eds[0];
        }
    #endregion
    }
}
