/*
 * Computes the side-elevation opening quantities for an MNQFK component. DedcutCompoent reads a
 * rounding switch and a rule flag from the options to make a 0-or-1 factor, multiplies the four
 * side opening widths by the curtain-wall height, and writes a factor-gated, rounded bill quantity
 * and an unrounded physical quantity into the result.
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
    /// 门窗开口（侧立面)
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //门窗开口（侧立面）=该扣减洞口对应的侧立面开口宽度×幕墙高度
            //通用清单工程量=门窗开口（侧立面）向上取整  实物工程量=门窗开口（侧立面）＋门窗面积×【门窗数量】
            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // The switch becomes a 0-or-1 factor: a stored 0.3 gives 0, while 0.4 or 0.7 gives 1,
            // and the default 0.0 gives 0.
            if (fu < 0.4)
            {
                fu = 0.0;
            }
            else
            {
                fu = 1;
            }
            // When property "131056062" reads exactly "TRUE" the factor is forced to 1; the
            // comparison is case-sensitive, so "true" does not match.
            String guiZe = i.ShiTiController.getPropertyValue("131056062").getAsString();
            if ("TRUE".Equals(guiZe))
            {
                fu = 1;
            }
            double MQHeight = i.MQHeight;
            // Example: side widths 0.5, 0.5, 0 and 0 with height 2.4 give 2.4.
            double result = (i.AOpenSideWidth + i.BOpenSideWidth + i.COpenSideWidth + i.DOpenSideWidth) * MQHeight;//宽度*高度
            // The factor gates only the bill quantity: 2.4 becomes 3 with factor 1 and 0 with
            // factor 0.
            o.TongYongGongChengLiang = Math.Ceiling(result * fu );
            // Neither rounded nor gated: with door area 1.5 and count 2, the 2.4 becomes 5.4.
            o.ShiWuGongChengLiang =  result + i.Area * i.DoorWindowCount; 
            #endregion
        }
    }
}
