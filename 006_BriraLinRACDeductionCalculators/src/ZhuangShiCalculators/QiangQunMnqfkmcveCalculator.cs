/*
 * Computes the elevation projection area of an opening for an MNQFK component. DedcutCompoent
 * multiplies the curtain-wall height by each of three opening widths and sums the products. It
 * reports that sum rounded up and gated by a 0-or-1 factor as the bill quantity, and unrounded
 * plus door area times count as the physical quantity.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //门窗开口（立面）投影面积 =门窗洞口尺寸×墙体数量×蒙面数量

            //通用清单工程量=门窗开口（立面）投影面积向上取整  
            //实物工程量= 门窗开口（立面）投影面积＋门窗面积×【门窗数量】

            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // Switch values under 0.4 become 0 and the rest become 1; with 0 the bill quantity is
            // 0 unless the flag below overrides it.
            if (fu < 0.4)
            {
                fu = 0.0;
            }
            else
            {
                fu = 1;
            }
            // Only the exact string "TRUE" forces the factor to 1.
            String guiZe = i.ShiTiController.getPropertyValue("131056062").getAsString();
            if ("TRUE".Equals(guiZe))
            {
                fu = 1;
            }
            double sshu = i.MQHeight * i.QDKWidth; //门窗洞口尺寸
            double sshuA = i.MQHeight * i.DDKWidth;
            // The downward (E) opening counts like the others: its width times the wall height.
            double result = sshu + sshuA + i.MQHeight * i.EOpenDownDirectlyWidth;
            
            // Example: height 2.0 with widths 1.0, 0.5 and 0.25 gives 2.0 + 1.0 + 0.5 = 3.5, which
            // rounds up to 4.
            o.TongYongGongChengLiang = Math.Ceiling(result * fu);
            // With door area 1.2 and count 2 the physical quantity is 3.5 + 2.4 = 5.9.
            o.ShiWuGongChengLiang =  result + i.Area * i.DoorWindowCount;
        }
    }
}
