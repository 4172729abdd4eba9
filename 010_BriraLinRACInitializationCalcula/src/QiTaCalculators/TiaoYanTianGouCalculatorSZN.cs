/*
 * Handles initialization for TiaoYanTianGou components under the "SZN" key. Calculate copies the
 * associated component's children, runs the inherited CalculateDiff per child, and returns the
 * inherited list-wide Calculate result directly, without a local variable.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// 条形掏挖基础初始化捡单计算(非验收条件)
    /// </summary>
    [ComponentExport(typeof (IInitializationCalculator), ComponentType.TiaoYanTianGou, "SZN")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSZN : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算中深之和
        /// 中深之和=层高-板厚
        /// 上部基础参考的层高sheight
        /// 下部基础参考的层高floorheight=sheight+flayerheight
        /// 次基层厚度filmstrip=0 是否应保留？
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var list = new List<ModelInstance>();
            var tcomponent = (TiaoYanTianGouComponent) c.AssociationComponent;
            list.AddRange(tcomponent.Children);
            // Each child is processed one at a time, and all of them are done before the list-wide
            // Calculate on the return line.
            foreach (var e in list)
            {
                CalculateDiff(c, e);
            }
            return Calculate(list, c);
        }
    }
}
