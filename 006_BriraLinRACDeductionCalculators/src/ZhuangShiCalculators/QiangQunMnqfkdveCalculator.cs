/*
 * Computes the elevation opening quantities for an MNQFK component from three opening widths times
 * the curtain-wall height. The same switch-then-flag 0-or-1 factor used in the other ZhuangShi
 * calculators gates the rounded bill quantity.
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
    /// 门窗开口（立面）
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //通用清单工程量=门窗洞口宽度×幕墙高度

            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // Any switch value below 0.4 gives factor 0 and anything else gives 1; the "TRUE" flag
            // below can only raise it to 1, never lower it.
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
            double QDKWidth = i.QDKWidth;
            double DDKWidth = i.DDKWidth;//宽度
            double MQHeight = i.MQHeight;
            // Example: widths 1.2, 0.8 and 0 with height 3.0 give 6.0, which stays 6 with factor
            // 1; using 1.25 instead of 1.2 gives 6.15, which rounds up to 7.
            o.TongYongGongChengLiang = Math.Ceiling((QDKWidth + DDKWidth + i.EOpenDownDirectlyWidth) * MQHeight * fu);
            // The physical quantity here adds no door-area term; it is the same product, left
            // unrounded and not multiplied by the factor.
            o.ShiWuGongChengLiang = (QDKWidth + DDKWidth + i.EOpenDownDirectlyWidth) * MQHeight;
            #endregion
        }
    }
}
