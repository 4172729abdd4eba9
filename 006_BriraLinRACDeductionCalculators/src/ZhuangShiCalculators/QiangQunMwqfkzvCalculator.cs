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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MWQFKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //门窗开口（侧立面）投影面积=门窗洞口宽度参数×门窗洞口高度参数×墙体数量“只按门管座幕墙的立面边线处洞口按此计算，不扣除图示立面非幕墙处门窗开口面积。

            //通用清单工程量=门窗开口（侧立面）投影面积向上取整  
            //实物工程量= 门窗开口（侧立面）投影面积＋门窗面积×【门窗数量】
            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // The rounding setting is read as a float and reduced to a 0 or 1 factor. Values below
            // 0.4, including the 0.0 default when the setting is absent, give 0; 0.4 and above
            // give 1.
            if (fu < 0.4)
            {
                fu = 0.0;
            }
            else
            {
                fu = 1;
            }
            // A rule value of exactly "TRUE" (case-sensitive) forces the factor to 1, whatever the
            // setting was.
            String guiZe = i.ShiTiController.getPropertyValue("131056062").getAsString();
            if ("TRUE".Equals(guiZe))
            {
                fu = 1;
            }
            // Side projection only, for example 2.5.
            double result = i.SideLandscape;
            // With factor 1, 2.5 rounds up to 3. With factor 0, the bill figure is always 0,
            // however large the area.
            o.TongYongGongChengLiang = Math.Ceiling(result * fu);
            // The physical quantity is never rounded and ignores the factor. It adds the opening
            // area once per door or window.
            o.ShiWuGongChengLiang  = result + i.Area * i.DoorWindowCount;
        }
    }
}
