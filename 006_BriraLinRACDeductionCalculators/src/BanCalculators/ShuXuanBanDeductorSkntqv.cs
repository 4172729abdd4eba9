/*
 * Exports, under the key SKNTQV for WT components, a deduction calculator that narrows the base
 * class's deduction candidates to exterior structural walls. GetDeductComponents first keeps
 * instances whose exterior flag is true. It then passes each of them through IsCalculableWall,
 * which checks the family and the wall thickness. The rest of the calculation is inherited from
 * BaseDeductionCalculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
     ///（Dmax-BW2+2×BW1）+BW2
     ///组合楼板扣减
     ///本构件是与墙相交时，在其他面涂刷构件面积基础上增加的面积
     ///Dmax为墙外皮所在面图形中与设备发生碰撞的最大垂直距离，没有与设备发生碰撞时Dmax为0；
     ///BW1为本构件被扣减法构件剪切后与相交轴网左右交点之间的投影长度；
     ///BW2为墙外皮所在面包含墙的长度
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "SKNTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ShuXuanBanDeductorSkntqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 得到扣减图元集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var list = new List<ModelInstance>();//扣减图元
            var baseList = base.GetDeductComponents(i);//得到所有墙集合
            // This filter is lazy: the exterior-flag parameter is read while the loop below
            // enumerates, and the order of the base list is kept.
            var extWalls = baseList.Where(ee => ee.Parameter<bool>(WTWall.ArgumentCategory.ARG_IsExterior.Name));//外墙集合
            foreach (var ew in extWalls)
            {
                bool isCalculable= IsCalculableWall(ew);//该外墙是否符合计算条件
                if (isCalculable)
                {
                    list.Add(ew);
                }
            }
            // An empty base list, or one with no qualifying wall, gives an empty list rather than
            // null.
            return list;
        }

        /// <summary>
        /// 该外墙是否符合计算条件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private bool IsCalculableWall(ModelInstance i)
        {
            #region 判断是否符合计算条件
            if (i.Family != WTStructWall.PropertyCategory.Name)
            {
                return false;
            }

            // The comparison is an exact double equality, so a wall of 0.015 is dropped but 0.0151
            // passes and is kept.
            if (i.Parameter<double>(WTWall.PropertyCategory.WallThickness.Name) == 0.015)
            {
                return false;
            }

            #endregion
            return true;
        }
    }
}
