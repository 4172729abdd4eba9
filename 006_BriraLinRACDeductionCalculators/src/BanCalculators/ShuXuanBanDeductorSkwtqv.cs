/*
 * Exports, under the key SKWTQV for WT components, a calculator whose deduction candidates are the
 * base class's walls that pass IsCalculableWall. Everything else is inherited.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
	/// Dmax-BW2+2×BW1
	/// 组合楼板扣减
	/// 本构件是与墙相交时，在粉刷层面积基础上增加的面积
	/// Dmax为墙外皮所在面图形中与设备发生碰撞的最大垂直距离，没有与设备发生碰撞时Dmax为0；
	/// BW1为本构件被扣减法构件剪切后与相交轴网左右交点之间的投影长度；
	/// BW2为墙外皮所在面包含墙的长度
	/// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "SKWTQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ShuXuanBanDeductorSkwtqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 得到扣减图元集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var list = base.GetDeductComponents(i);//得到所有墙集合
            // ToList materializes the filter, so callers get a new list in the base order, and an
            // empty input yields an empty list.
            return list.Where(aa => IsCalculableWall(aa)).ToList();
        }

        /// <summary>
        /// 该墙是否符合计算条件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private bool IsCalculableWall(ModelInstance i)
        {
            #region 判断是否满足计算条件
            //结构墙
            if (i.Family != WTStructWall.PropertyCategory.Name)
            {
                return false;
            }
            //是否为外墙
            if (!i.Parameter<bool>(WTWall.ArgumentCategory.ARG_IsExterior.Name))
            {
                // The checks short-circuit in order: the exterior flag is read only for instances
                // already in the structural-wall family, and thickness is read only for exterior
                // ones.
                return false;
            }
            //厚度不等于墙饰面层厚度
            if (i.Parameter<double>(WTWall.PropertyCategory.WallThickness.Name) == 0.015)
            {
                // Thickness is compared exactly, so only a value equal to 0.015 is rejected.
                return false;
            }
            #endregion
            return true;
        }

    }
}
