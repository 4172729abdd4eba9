/*
 * Computes the edge-coating area around a low-wall opening for an MNQFK component. DedcutCompoent
 * sums two precomputed areas from the options and rounds that sum up for the bill quantity when
 * the factor allows. For the physical quantity it adds door area times door count.
 * GetDeductComponents is overridden so that it supplies no component list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Constant;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 门窗开口（矮墙）侧边涂面积
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //门窗开口（矮墙砌块）上下（左右）侧边涂面积=门窗洞口尺寸×墙体数量×2＋蒙面数量×（宽度＋高度）×墙体数量×2

            //通用清单工程量=门窗开口（矮墙砌块）上下（左右）侧边涂面积向上取整  
            //实物工程量= 门窗开口矮墙砌块）上下（左右）侧边涂面积＋门窗面积×【门窗数量】
            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // Factor rule: a switch below 0.4 gives 0, otherwise 1, and property "131056062" equal
            // to "TRUE" forces 1.
            if (fu < 0.4)
            {
                fu = 0.0;
            }
            else
            {
                fu = 1;
            }
            String guiZe = i.ShiTiController.getPropertyValue("131056062").getAsString();
            if ("TRUE".Equals(guiZe))
            {
                fu = 1;
            } 
            //门窗洞口宽度*2+洞口尺寸
           double MKouwidth   = i.LandscapeAreaSbjCShu+i.SbjCexsArea;
            // Both inputs come already computed from the options; for example, 1.1 and 0.6 sum to
            // 1.7, giving 2 with factor 1 and 0 with factor 0.
            o.TongYongGongChengLiang = Math.Ceiling(MKouwidth * fu);
            // Not rounded: with door area 2.0 and count 1 the physical quantity is 3.7.
            o.ShiWuGongChengLiang = MKouwidth + i.Area * i.DoorWindowCount;
            #endregion
        }

        /// <summary>
        /// 获取抵扣构件集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Returns null rather than an empty list, so the receiver gets no collection to
            // enumerate.
            return null;

        }
    }
}
