/*
 * Reports the low-wall face opening projection area for an MNQFK component. The area arrives
 * precomputed in the options, so DedcutCompoent only applies the shared 0-or-1 factor and rounding
 * for the bill quantity and adds door area times count for the physical quantity.
 */
using System;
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
    /// 门窗开口面积（矮墙墙面）投影面积
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MWQFKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfkazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //门窗开口（矮墙墙面）投影面积=门窗洞口宽度参数×门窗洞口高度参数   

            //通用清单工程量=门窗开口（矮墙墙面）投影面积向上取整  
            //实物工程量= 门窗开口（矮墙墙面）投影面积＋门窗面积×【门窗数量】

            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // A switch under 0.4 gives 0 and otherwise 1; property "131056062" equal to "TRUE"
            // then forces 1.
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
            //投影面积=门窗洞口宽度参数×门窗洞口高度参数×墙体数量
            double WindowArea = i.AzqmArea;
            // Example: an area of 4.2 gives 5 with factor 1 and 0 with factor 0, while a whole 4.0
            // stays 4.
            o.TongYongGongChengLiang = Math.Ceiling(WindowArea * fu);
            // Not rounded: 4.2 plus door area 1.8 × count 1 gives 6.0.
            o.ShiWuGongChengLiang = WindowArea + i.Area * i.DoorWindowCount;
            #endregion
        }
    }
}
