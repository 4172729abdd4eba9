/*
 * Computes the total side-elevation opening area for an MNQFK component by combining several
 * per-side terms from the options. It then writes a rounded, factor-gated bill quantity and an
 * unrounded physical quantity that adds door area times door count.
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
    /// 门窗开口（侧立面）
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //每处侧立面门窗开口=该扣减洞口对应的侧立面开口宽度×幕墙高度
            //门窗开口（侧立面）合计=每处侧立面门窗开口之和 
            //通用清单工程量=门窗开口（侧立面）合计向上取整   实物工程量=门窗开口（侧立面）合计＋门窗面积×【门窗数量】
            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // Below 0.4 the factor is 0, otherwise 1; property "131056062" equal to "TRUE" then
            // forces 1.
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

            double mQHeight = i.MQHeight;
            // The K side uses the curtain-wall height, while the D side below uses the A opening's
            // height plus its additional height instead.
            double sgArea = i.KOpenSideWidth * mQHeight;//宽度*高度
            double dgArea = i.DOpenSideWidth * (i.AOpenAddtionHeight + i.AOpenHeight);  //宽度*长度（暂时）

            // The B and C side heights enter the sum as they stand, with no width applied.
            // Example: K 0.3 × height 3.0 = 0.9, D 0.2 × (0.5 + 1.0) = 0.3, B 0.4 and C 0.4 give a
            // total of 2.0.
            double zgdtkn = sgArea + dgArea + i.BOpenSideHeight + i.COpenSideHeight;// 侧面门窗开口
            // A total of 2.0 stays 2 after rounding up, while 2.05 would give 3.
            o.TongYongGongChengLiang = Math.Ceiling(zgdtkn * fu );//窗洞口宽度*门窗洞口尺寸
            // The physical quantity is the unrounded total, unaffected by the factor.
            o.ShiWuGongChengLiang =  zgdtkn + i.Area * i.DoorWindowCount;
            #endregion
        }
    }
}
