/*
 * Computes the top-face opening projection area for an MNQFK component as the height times the
 * width of one opening, plus an upward-opening area. The shared 0-or-1 factor gates the rounded
 * bill quantity, and door area times count is added to the physical quantity.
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
    /// 门窗开口（上弦面）
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 通用清单工程量计算式(如果存在)
            //通用清单工程量=门窗开口（上弦面）投影面积向上取整  
            //实物工程量= 门窗开口（上弦面）投影面积＋门窗面积×【门窗数量】
            //进位
            double fu =   i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT,C_Puteny.CompUpCalc,0.0);
            // A switch below 0.4 gives 0, otherwise 1; property "131056062" of exactly "TRUE"
            // overrides this to 1.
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
                fu=1;
            }
            double slgthc = i.CDKHeight;
            double dlgthcw = i.CDKWidth;

            // Example: height 0.3 × width 1.2 = 0.36, plus an upward area of 0.5, gives 0.86.
            double result = (slgthc * dlgthcw) + i.FOpenUpDirectlyArea;
            // 0.86 rounds up to 1 with factor 1; with factor 0 the result is 0.
            o.TongYongGongChengLiang = Math.Ceiling(result * fu );
            // With door area 1.0 and count 3 the physical quantity is 3.86.
            o.ShiWuGongChengLiang = result + i.Area * i.DoorWindowCount; 
            #endregion
        }
    }
}
