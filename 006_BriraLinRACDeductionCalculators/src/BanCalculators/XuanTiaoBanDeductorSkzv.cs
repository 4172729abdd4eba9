/*
 * Exports, under the key SKZV for QT components, a calculator that keeps only the base deduction
 * candidates passing IsDeductibleWall, which checks family and wall thickness. Unlike the SKNTQV
 * calculator, it does not require the exterior flag.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// （Dmax-BW2+2×BW1）+BW2
    /// 组合楼板扣减
    /// 本构件是与墙相交时，在其他面涂刷构件面积基础上增加的面积
    /// Dmax为墙外皮所在面图形中与设备发生碰撞的最大垂直距离，没有与设备发生碰撞时Dmax为0；
    /// BW1为本构件被扣减法构件剪切后与相交轴网左右交点之间的投影长度；
    /// BW2为墙外皮所在面包含墙的长度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QT, "SKZV")]
    public class XuanTiaoBanDeductorSkzv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 得到扣减图元集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var list = base.GetDeductComponents(i);
            // The result is a new list in base order; an empty input or no match gives an empty
            // list, never null.
            return list.Where(ee => IsDeductibleWall(ee)).ToList();
        }

        /// <summary>
        /// 与墙的扣减关系判断
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        bool IsDeductibleWall(ModelInstance i)
        {
            #region 判断是否符合扣减条件
            //只针对结构墙
            if (i.Family != WTStructWall.PropertyCategory.Name)
            {
                return false;
            }

            //墙厚不等于15
            if (i.Parameter<double>(WTWall.PropertyCategory.WallThickness.Name) == 0.015)
            {
                // The comparison is exact: only a thickness equal to 0.015 is rejected, and any
                // other value, including a near one, reaches the accept below.
                return false;
            }

            #endregion
            return true;
        }
    }
}
