/*
 * Derives column quantities for elements that pass IsFacuiFace. A height band is looked up from
 * the element's bottom-face height, and each band has table values that differ by whether the host
 * thickness text contains "9mm". Calculate runs only SetPropertyValueBIMYzbhh, which sets the
 * result thickness to 20, picks a table area, scales it and writes "圆柱面积". SetPropertyValueBIMYzpt
 * copies options.TotlePP into "圆柱拼贴面积". SetPropertyValueBIMYzlf combines a table value with a
 * correction taken from the element's "圆柱面积" or "Cylinder_area" property to write "圆柱量方数". The two
 * selectors return PerimeterLength or WindowTie for family types containing "填芯圆柱(补骨架)", and
 * NoCalculate for all others.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RvtWrapper;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    /// <summary>
    ///  BIM圆柱表体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "QMJMJTJ")]
    public class CeBiQmjmjtjCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// BIM圆柱表体积属性
        /// </summary>
        private const string BIMYzbhhHypertextName = "圆柱面积";

        /// <summary>
        /// BIM圆柱拼贴面积属性
        /// </summary>
        private const String BIMYzpttjHypertextName = "圆柱拼贴面积";

        /// <summary>
        /// BIM圆柱量方数属性
        /// </summary>
        private const string BIMYzlfsHypertextName = "圆柱量方数";
        
        public static object GetBIMYzbhhSpSelIndex(dynamic eleContext)
        {
            string name = eleContext.FamilyTypeName;
            if (name.Contains("填芯圆柱(补骨架)"))
            {
                return SelIndex.PerimeterLength;
            }
            return SelIndex.NoCalculate;
        }

        /// <summary>
        /// This uses the same name test as GetBIMYzbhhSpSelIndex and differs only in the index it
        /// returns.
        /// </summary>
        public static object GetBIMYzptSpSelIndex(dynamic eleContext)
        {
            string name = eleContext.FamilyTypeName;
            if (name.Contains("填芯圆柱(补骨架)"))
            {
                return SelIndex.WindowTie;
            }
            return SelIndex.NoCalculate;
        }

        public static bool CheckBIMYzbhhIsOk(dynamic eleContext)
        {
            return IsFacuiFace(eleContext);
        }

        public static void SetPropertyValueBIMYzbhh(dynamic eleContext, InterResult result, CalculatorOptions options)
        {
            const int txThickness = 20;
            // The thickness steps run before any table lookup, so they happen even when the band
            // later gives an area of 0.
            result.RemoveThickness();
            result.AddThickness(txThickness);
            // The host thickness text only selects between the two numbers in each case; it never
            // changes which case is chosen.
            string hostThickness = GetHostThicknessProString(eleContext);
            double area;
            // The bottom-face height is converted to an integer and then to text, because
            // FindValue compares it against the text list below.
            int highValue = Convert.ToInt32(FENVOVELCommonLibrary.GetWallBottomFaceHeight(eleContext));
            // The 28 heights run downward from 4000 to 0, and the result of FindValue for the
            // height, plus one, selects the case below.
            string heightList =
                    "4000,2600,2500,2400,2300,2200,2100,2000,1900,1800,1700,1600,1500,1400,1300,1200,1100,1000,900,800,700,600,500,400,300,200,100,0";
            int value = FindValue(highValue.ToString(), heightList) + 1;
            // Each case gives a pair of numbers: the first when the thickness text contains "9mm",
            // the second otherwise. The test is a substring match, so text such as "19mm" also
            // takes the first number. Cases 23 and 26 share the same pair, and case 27 and every
            // unlisted value give 0.
            switch (value)
            {
                case 1: //头条
                    area = hostThickness.Contains("9mm") ? 188.65 : 196.67;
                    break;
                case 2: //2
                    area = hostThickness.Contains("9mm") ? 173.55 : 181.67;
                    break;
                case 3: //3
                    area = hostThickness.Contains("9mm") ? 165.37 : 173.49;
                    break;
                case 4: //4
                    area = hostThickness.Contains("9mm") ? 157.21 : 165.31;
                    break;
                case 5:
                    area = hostThickness.Contains("9mm") ? 148.97 : 157.11;
                    break;
                case 6:
                    area = hostThickness.Contains("9mm") ? 140.79 : 148.93;
                    break;
                case 7:
                    area = hostThickness.Contains("9mm") ? 132.63 : 140.74;
                    break;
                case 8:
                    area = hostThickness.Contains("9mm") ? 124.51 : 132.57;
                    break;
                case 9:
                    area = hostThickness.Contains("9mm") ? 116.25 : 124.39;
                    break;
                case 10:
                    area = hostThickness.Contains("9mm") ? 108.11 : 116.21;
                    break;
                case 11:
                    area = hostThickness.Contains("9mm") ? 99.93 : 108.05;
                    break;
                case 12:
                    area = hostThickness.Contains("9mm") ? 91.75 : 99.89;
                    break;
                case 13:
                    area = hostThickness.Contains("9mm") ? 83.59 : 91.69;
                    break;
                case 14:
                    area = hostThickness.Contains("9mm") ? 75.49 : 83.83;
                    break;
                case 15:
                    area = hostThickness.Contains("9mm") ? 67.31 : 75.43;
                    break;
                case 16:
                    area = hostThickness.Contains("9mm") ? 26.33 : 34.45;
                    break;
                case 17:
                    area = hostThickness.Contains("9mm") ? 33.54 : 41.64;
                    break;
                case 18:
                    area = hostThickness.Contains("9mm") ? 41.06 : 49.16;
                    break;
                case 19:
                    area = hostThickness.Contains("9mm") ? 49.24 : 57.33;
                    break;
                case 20:
                    area = hostThickness.Contains("9mm") ? 57.39 : 65.50;
                    break;
                case 21:
                    area = hostThickness.Contains("9mm") ? 206.71 : 214.81;
                    break;
                case 22:
                    area = hostThickness.Contains("9mm") ? 239.66 : 247.76;
                    break;
                case 23:
                    area = hostThickness.Contains("9mm") ? 255.65 : 263.76;
                    break;
                case 24:
                    area = hostThickness.Contains("9mm") ? 71.55 : 79.67;
                    break;
                case 25:
                    area = hostThickness.Contains("9mm") ? 222.39 : 230.49;
                    break;
                case 26: //最大值
                    area = hostThickness.Contains("9mm") ? 255.65 : 263.76;
                    break;
                case 27:
                    area = 0;
                    break;
                default:
                    area = 0;
                    break;
            }

            if (area != 0)
            {
                // A table value of 188.65 becomes 188.65/1000000/2, kept unrounded so small
                // values are not lost.
                area = area/1000000/2;
            }
            result.SetValue(BIMYzbhhHypertextName, area);

            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                    " 算出 \r\n圆柱面积 的值为:" + area);
            }
        }

        public static void SetPropertyValueBIMYzpt(dynamic eleContext, InterResult result, CalculatorOptions options)
        {
            // TotlePP is written only when it is non-zero, so a zero leaves "圆柱拼贴面积" unset,
            // although the message still reports the 0.
            double tempValue = options.TotlePP;
            if (tempValue != 0)
            {
                result.SetValue(BIMYzpttjHypertextName, tempValue);
            }
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                    " 算出 \r\n圆柱拼贴面积 的值为:" + tempValue);
            }
        }

        public static void SetPropertyValueBIMYzlf(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string hostThickness = GetHostThicknessProString(eleContext), heightList;
            // This integer height serves both the band lookup and the fallback estimate further
            // down.
            int highValue = Convert.ToInt32(FENVOVELCommonLibrary.GetWallBottomFaceHeight(eleContext));
            // Heights of 500 or less use a list that stops at 500 (23 entries); greater heights
            // use the full 28-entry list ending at 0.
            if (highValue <= 500)
            {
                heightList =
                        "4000,2600,2500,2400,2300,2200,2100,2000,1900,1800,1700,1600,1500,1400,1300,1200,1100,1000,900,800,700,600,500";
            }
            else
            {
                heightList =
                        "4000,2600,2500,2400,2300,2200,2100,2000,1900,1800,1700,1600,1500,1400,1300,1200,1100,1000,900,800,700,600,500,400,300,200,100,0";
            }
            int value = FindValue(highValue.ToString(), heightList) + 1;
            double targetValue1 = 0, targetValue2 = 0;
            // The lookup index plus one selects a pair of table values. Any value outside 1 to 26,
            // including 27, takes the default pair, and the thickness text plays no part in this
            // choice.
            switch (value)
            {
                case 1: //头条
                    targetValue1 = 188.65;
                    targetValue2 = 196.67;
                    break;
                case 2: //2
                    targetValue1 = 173.55;
                    targetValue2 = 181.67;
                    break;
                case 3: //3
                    targetValue1 = 165.37;
                    targetValue2 = 173.49;
                    break;
                case 4: //4
                    targetValue1 = 157.21;
                    targetValue2 = 165.31;
                    break;
                case 5:
                    targetValue1 = 148.97;
                    targetValue2 = 157.11;
                    break;
                case 6:
                    targetValue1 = 140.79;
                    targetValue2 = 148.93;
                    break;
                case 7:
                    targetValue1 = 132.63;
                    targetValue2 = 140.74;
                    break;
                case 8:
                    targetValue1 = 124.51;
                    targetValue2 = 132.57;
                    break;
                case 9:
                    targetValue1 = 116.25;
                    targetValue2 = 124.39;
                    break;
                case 10:
                    targetValue1 = 108.11;
                    targetValue2 = 116.21;
                    break;
                case 11:
                    targetValue1 = 99.93;
                    targetValue2 = 108.05;
                    break;
                case 12:
                    targetValue1 = 91.75;
                    targetValue2 = 99.89;
                    break;
                case 13:
                    targetValue1 = 83.59;
                    targetValue2 = 91.69;
                    break;
                case 14:
                    targetValue1 = 75.49;
                    targetValue2 = 83.83;
                    break;
                case 15:
                    targetValue1 = 67.31;
                    targetValue2 = 75.43;
                    break;
                case 16:
                    targetValue1 = 26.33;
                    targetValue2 = 34.45;
                    break;
                case 17:
                    targetValue1 = 33.54;
                    targetValue2 = 41.64;
                    break;
                case 18:
                    targetValue1 = 41.06;
                    targetValue2 = 49.16;
                    break;
                case 19:
                    targetValue1 = 49.24;
                    targetValue2 = 57.33;
                    break;
                case 20:
                    targetValue1 = 57.39;
                    targetValue2 = 65.50;
                    break;
                case 21:
                    targetValue1 = 206.71;
                    targetValue2 = 214.81;
                    break;
                case 22:
                    targetValue1 = 239.66;
                    targetValue2 = 247.76;
                    break;
                case 23:
                    targetValue1 = 255.65;
                    targetValue2 = 263.76;
                    break;
                case 24:
                    targetValue1 = 71.55;
                    targetValue2 = 79.67;
                    break;
                case 25:
                    targetValue1 = 222.39;
                    targetValue2 = 230.49;
                    break;
                case 26: //最大值
                    targetValue1 = 255.65;
                    targetValue2 = 263.76;
                    break;
                default:
                    targetValue1 = 250.65;
                    targetValue2 = 258.76;
                    break;
            }
            // Version must be integer text for int.Parse; from 2012 on, the property read is
            // "Cylinder_area" instead of "圆柱面积".
            dynamic version = options.InputApp.Version;
            string targetWallProsName = "圆柱面积";
            if (int.Parse(version) >= 2012)
            {
                targetWallProsName = "Cylinder_area";
            }
            double cylinderArea = Math.Round(eleContext.Properties.Item(targetWallProsName).Value, 2);
            double tempValue;
            // The correction is half the gap between a fixed total and the element's cylinder
            // area, divided by 1,000,000 and rounded. For example, with the 9mm constant and an
            // area of 250000, (256976.54 − 250000) / 1000000 / 2 = 0.0035, which rounds to 0.
            if (hostThickness.Contains("9mm"))
            {
                tempValue = Math.Round(((256976.54) - cylinderArea)/1000000/2, 2);
            }
            else
            {
                tempValue = Math.Round(((264976.54) - cylinderArea)/1000000/2, 2);
            }
            // A negative rounded correction, for example −0.02 from an area of 300000, is replaced
            // by an estimate built from height and host thickness. With height 2000 and a
            // GetHostPFThickness result of 20, the estimate is 2 × π × 0.05 × 2 + 0.3 − 0.25697654
            // ≈ 0.671, which rounds to 0.67.
            if (tempValue < 0)
            {
                tempValue = Math.Round((Convert.ToDouble(highValue.ToString())/1000)*Math.PI*
                                       ((Convert.ToDouble(FENVOVELCommonLibrary.GetHostPFThickness(eleContext)) + 30)/
                                        1000)*2 +
                                       (cylinderArea/1000000) - (256976.54/1000000), 2);
                // The estimate is then reduced by 15 per thousand for "9mm" text and 18 per
                // thousand otherwise, so 0.67 becomes 0.67 − 0.01005, which rounds to 0.66.
                if (hostThickness.Contains("9mm"))
                {
                    tempValue = Math.Round((tempValue - (tempValue/1000)*15), 2);
                }
                else
                {
                    tempValue = Math.Round((tempValue - (tempValue/1000)*18), 2);
                }
            }
            // Heights of 500 or less always add the correction to the second table value. Above
            // 500, case 27 gives 0 and every other case takes the same sum; for example, case 2
            // with a correction of 0.01 gives about 181.67 + 0.01 = 181.68.
            if (highValue <= 500)
            {
                tempValue = targetValue2 + tempValue;
            }
            else
            {
                if (value == 27)
                {
                    tempValue = 0;
                }
                else
                {
                    tempValue = targetValue2 + tempValue;
                }
            }
            // The stored value is not rounded again after the sum, even though both of its parts
            // were rounded to two places.
            fobj.SetValue(BIMYzlfsHypertextName, tempValue);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "展开正侧面积/2范围声 \r\n算出 " + BIMYzlfsHypertextName + " 的值为:" + tempValue);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMYzbhhIsOk(options.InputObj))
            {
                SetPropertyValueBIMYzbhh(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
