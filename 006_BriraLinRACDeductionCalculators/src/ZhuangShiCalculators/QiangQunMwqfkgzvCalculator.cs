/*
 * Computes the pipe-base side-elevation opening quantity for an MNQFK component. It adds two
 * fold-angle lengths, looked up by measure name, to the side projection value. It then writes the
 * factor-gated, rounded bill quantity and the unrounded physical quantity with door area times
 * count added.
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
    /// 门窗开口（管座侧立面）
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MWQFKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMwqfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减主体（默认为墙体）算法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //门窗开口（管座侧立面）投影面积=门窗洞口宽度参数×门窗洞口高度参数×墙体数量＋按30度折角长度＋按60度折角长度

            //通用清单工程量=门窗开口（管座侧立面）投影面积向上取整  
            //实物工程量= 门窗开口（管座侧立面）投影面积＋门窗面积×【门窗数量】

            //进位
            double fu = i.PropertyController.GetDoubleValue(PropertyType.PROPERTY_FLOAT, C_Puteny.CompUpCalc, 0.0);
            // Switch values below 0.4 give factor 0 and the rest give 1; the flag below can still
            // force 1.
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
            // Each measure is looked up by the enum member's name as text, so the lookup depends
            // on that name matching a stored measure name.
            double ji30 = i.GetMeasureValueByName(MiscMeasureTypes.Angle30_Lenght.ToString());
            double ji60 = i.GetMeasureValueByName(MiscMeasureTypes.Angle60_Lenght.ToString());
            // Example: side projection 2.0 plus a 30-degree length of 0.4 and a 60-degree length
            // of 0.35 gives 2.75, which rounds up to 3.
            double result = i.SideLandscape + ji30 + ji60;
            o.TongYongGongChengLiang = Math.Ceiling(result * fu);
            // With door area 1.5 and count 2 the physical quantity is 2.75 + 3.0 = 5.75.
            o.ShiWuGongChengLiang = result + i.Area * i.DoorWindowCount;
        }
    }
}
