/*
 * Formats and converts numbers for unit-labelled display in a Revit project. The constructor fills
 * the string map strBaseUnit from the model's active unit system, mapping keys such as "长度" or "㎡"
 * to a unit symbol. Public methods look a key up in that map and pass the value through
 * GetValueFromUnit, where only the "BTU/h/SqF" branch changes the number. They then format the
 * value with a decimal count chosen per symbol by TempDisplayStandardToUnit or shortMaxLen.
 */
using System;
using C1.WPF.FlexGrid;
using BriraLin.RAC.Core.Core.RevitModel;
using Autodesk.Revit.DB;
using UnitType = BriraLin.RvtWrapper.Core.DB.UnitType;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    public partial class UnitDisplayConverter
    {
        /// <summary>
        /// Decimal places used when formatting: bottom for W and most imperial symbols, standard
        /// for W/m, fixedUnit for BTU/h/SqF, and top for m, ㎡ and kg.
        /// </summary>
        private int bottomCountOfDecimals;
        private int standardCountOfDecimals;
        private int fixedUnitCountOfDecimals;
        private int topCountOfDecimals;

        /// <summary>
        /// 构造函数用于初始化strDisplayUnitInfo以及从currentCulture获取当前工程单位设置中经过小数处理的小数点位数数据
        /// </summary>
        /// <param name="currentCulture">当前工程的工程单位设置</param>
        public UnitDisplayConverter(IRevitModel currentCulture)
        {
            // 根据驱动构造动态调用属性的strBaseUnit字符串字典
            AnalysisCurrentUnitTypeTOBasicUnit(currentCulture);
        }

        /// <summary>
        /// 通过当前文档单位设置驱动构造动态调用属性的strBaseUnit字符串字典
        /// </summary>
        /// <param name="currentCulture">当前工程文档单位</param>
        private void AnalysisCurrentUnitTypeTOBasicUnit(IRevitModel currentCulture)
        {
            // Only Metric and USCustomary write entries; any other ActiveUnitSystem value leaves
            // strBaseUnit as it was. Both branches give "长度" and "距离" the same symbol. In Metric
            // "㎡" maps to itself, so that symbol also works as a key.
            switch (currentCulture.ActiveUnitSystem)
            {
                //使用米制
                case BriraLin.RAC.Core.Core.RevitModel.Units.Metric:
                    strBaseUnit["长度"] = "m";
                    strBaseUnit["距离"] = "m";
                    strBaseUnit["面积"] = "㎡";
                    strBaseUnit["㎡"] = "㎡";
                    strBaseUnit["重量"] = "kg";
                    // These three symbols come from the project's format options, so they follow
                    // the project's unit settings rather than fixed text; "电力距离" is read from the
                    // HVAC airflow unit type.
                    strBaseUnit["风速/风管长度"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_HVAC_Velocity).UnitSymbol.ToString();
                    strBaseUnit["电力负荷"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_Electrical_Power).UnitSymbol.ToString();
                    strBaseUnit["电力距离"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_HVAC_Airflow).UnitSymbol.ToString();

                    break;
                //使用英尺/英寸
                case BriraLin.RAC.Core.Core.RevitModel.Units.USCustomary:
                    strBaseUnit["长度"] = "'";
                    strBaseUnit["距离"] = "'";
                    strBaseUnit["面积"] = "SqF";
                    strBaseUnit["㎡"] = "SqF";
                    strBaseUnit["重量"] = "lb";
                    strBaseUnit["风速/风管长度"] = "f/s/ft";
                    // Only this branch adds "单位长度气流"; Metric leaves that key unset.
                    strBaseUnit["单位长度气流"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_HVAC_AirflowDensity).UnitSymbol.ToString();
                    strBaseUnit["电力负荷"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_Electrical_Power).UnitSymbol.ToString();
                    strBaseUnit["电力距离"] = currentCulture.UnitSystem.GetFormatOptions(UnitType.UT_HVAC_AirflowDensity).UnitSymbol.ToString();
                    break;
            }
        }

        #region 距离单位相关

        /// <summary>
        /// 把内部距离单位转化为外部距离单位
        /// </summary>
        /// <param name="userChangedDisplayUnit">用户选择的展示单位</param>
        /// <param name="standardValue">国际标准单位</param>
        /// <returns>返回处理后的距离字符串</returns>
        public string DisplayStandardToUnit(string userChangedDisplayUnit, double standardValue)
        {
            // 获取单位（内部单位）对应的单位（外部单位）
            string userDisplayUnit = strBaseUnit[userChangedDisplayUnit];

            // The plain ToString text, in the current culture, becomes the fallback returned when
            // the resolved symbol has no formatting case.
            string strStandard = standardValue.ToString();

            // Passes the mapped symbol on; the private overload then looks that symbol up in
            // strBaseUnit again, so the result depends on what the symbol itself maps to.
            return DisplayStandardToUnit(userDisplayUnit, standardValue, strStandard);
        }

        /// <summary>
        /// 把内部距离单位转化为外部距离单位（外加字符串拼接处理方法）
        /// </summary>
        /// <param name="userChangedDisplayUnit">用户选择的展示单位</param>
        /// <param name="standardValue">国际标准单位</param>
        /// <param name="strStandard">标准单位</param>
        /// <returns>返回处理后的距离字符串</returns>
        private string DisplayStandardToUnit(string userChangedDisplayUnit, double standardValue, string strStandard)
        {
            // 获取单位（内部单位）对应的单位（外部单位）
            string userDisplayUnit = strBaseUnit[userChangedDisplayUnit];

            return TempDisplayStandardToUnit(userDisplayUnit, standardValue, strStandard);
        }


        /// <summary>
        /// 把内部距离单位转化为外部距离单位
        /// </summary>
        /// <param name="userDisplayUnit">当前文档的工程单位</param>
        /// <param name="standardValue">国际标准单位</param>
        /// <returns>返回处理后的距离字符串</returns>
        public string TempDisplayStandardToUnit(string userDisplayUnit, double standardValue)
        {
            // Same fallback as the other overload: the unformatted ToString of the value.
            string strStandard = standardValue.ToString();

            return TempDisplayStandardToUnit(userDisplayUnit, standardValue, strStandard);
        }

        /// <summary>
        /// 把内部距离单位转化为外部距离单位
        /// </summary>
        /// <param name="userDisplayUnit">当前文档的工程单位</param>
        /// <param name="standardValue">国际标准单位</param>
        /// <param name="strStandard">标准字符串</param>
        /// <returns>返回处理后的距离字符串</returns>
        public string TempDisplayStandardToUnit(string userDisplayUnit, double standardValue, string strStandard)
        {
            // Only formatting happens here, with no conversion: the symbol picks which decimal
            // count DisplayUnitValue gets. E.g. "W" with bottomCountOfDecimals 1 and 12.345 gives
            // "12.3"; an unlisted symbol such as "f/s/ft" returns strStandard unchanged.
            switch (userDisplayUnit)
            {
                #region 公制处理方法

                case "m":
                    return DisplayUnitValue(userDisplayUnit, standardValue, topCountOfDecimals);
                case "㎡":
                    return DisplayUnitValue(userDisplayUnit, standardValue, topCountOfDecimals);
                case "kg":
                    return DisplayUnitValue(userDisplayUnit, standardValue, topCountOfDecimals);
                case "W":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "W/m":
                    return DisplayUnitValue(userDisplayUnit, standardValue, standardCountOfDecimals);

                #endregion
                #region 英制处理方法
                case "'":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "SqF":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "lb":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "BTU/h":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "BTU/(h·SqF)":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "BTU/(W·h)":
                    return DisplayUnitValue(userDisplayUnit, standardValue, bottomCountOfDecimals);
                case "BTU/h/SqF":
                    // This is the only symbol formatted with fixedUnitCountOfDecimals.
                    return DisplayUnitValue(userDisplayUnit, standardValue, fixedUnitCountOfDecimals);

                #endregion

                default:
                    return strStandard;
            }
        }
        #endregion

        #region 去单位方法

        /// <summary>
        /// The unit argument is not used; the result is just the value formatted with count
        /// decimals.
        /// </summary>
        public string DisplayUnitValue(string userChangedDisplayUnit, double standardValue, int count = 0)
        {
            return GetshortString(standardValue, count);
        }

        /// <summary>
        /// 返回将传入单位转化为我们工程单位的doble类型值
        /// </summary>
        /// <param name="userDisplayUnit">用户选择的展示单位</param>
        /// <param name="standardValue">被转的值</param>
        /// <returns></returns>
        public double GetStandardValueFromUnit(string userDisplayUnit, double standardValue)
        {
            // Looks the key up, then passes the symbol as the internal unit and the key as the
            // external one. E.g. Metric "面积" resolves to "㎡", whose branch returns the value
            // unchanged.
            return GetValueFromUnit(strBaseUnit[userDisplayUnit], userDisplayUnit, standardValue);
        }

        #endregion

        #region 距离转换方法

        public double ConvertStandardValueToUnit(string strInternalUnit, double standardValue, string strExternalUnit = null)
        {
            // Whatever the caller passes as strExternalUnit is replaced by the mapped symbol, so
            // that argument has no effect on the result.
            strExternalUnit = strBaseUnit[strInternalUnit];
            double value = GetValueFromUnit(strInternalUnit, strExternalUnit, standardValue);

            return value;
        }

        /// <summary>
        /// 对两个单位数据进行转换
        /// </summary>
        /// <param name="strInternalUnit">用户选择的展示单位</param>
        /// <param name="strExternalUnit">工程当前设置的单位</param>
        /// <param name="value">传入的内部单位值（外部单位）</param>
        /// <returns>外部单位显示数据</returns>
        private double GetValueFromUnit(string strInternalUnit, string strExternalUnit, double value)
        {
            // Every branch returns the value as it is, except "BTU/h/SqF", which scales it, and
            // "BTU/(h·SqF)" when the external unit is "BTU/h/SqF".
            switch (strInternalUnit)
            {
                #region 公制

                case "m":
                    return value;
                case "㎡":
                    return value;
                case "kg":
                    return value;
                case "W":
                    return value;
                case "W/m":
                    return value;
                #endregion
                #region 英制

                case "'":
                    return value;
                case "SqF":
                    return value;
                case "lb":
                    return value;
                case "BTU/h":
                    return value;
                case "BTU/(h·SqF)":

                    // "BTU/(h·SqF)" is converted only when the external unit is "BTU/h/SqF"; any
                    // other external unit leaves the value alone.
                    switch (strExternalUnit)
                    {
                        case "BTU/h/SqF":
                            // The recursive call passes "BTU/h/SqF" as the internal unit, so it
                            // ends in the scaling case after one step.
                            return GetValueFromUnit("BTU/h/SqF", strExternalUnit, value);
                        default:
                            return value;
                    }

                case "BTU/(W·h)":
                    return value;
                case "BTU/h/SqF":
                    // 0.3048 × 0.3048 = 0.09290304, so 100 becomes 9.290304.
                    return value * 0.3048 * 0.3048;

                #endregion

                default:
                    return value;
            }
        }

        #endregion

        /// <summary>
        /// 获取转化后的并且处理后的字符串【传入doubleTemp，count获取处理后的字符串】
        /// </summary>
        /// <param name="doubleTemp">传入doubleTemp</param>
        /// <param name="count">传入小数点的数位</param>
        /// <returns>返回处理后的字符串</returns>
        private static string GetshortString(double doubleTemp, int count = 0)
        {
            // Uses the fixed-point format with count decimals in the current culture, e.g. 2.71828
            // with count 3 gives "2.718"; count 0 gives a whole number.
            return doubleTemp.ToString("f" + count);
        }
        /// <summary>
        /// 获取小数精度
        /// </summary>
        /// <param name="key">当前字符串（只能包括整数部分，不能出现小数点）</param>
        /// <param name="count">传入小数点的数位</param>
        /// <returns>返回处理后的小数数量</returns>
        private int shortMaxLen(string key, int count = 0)
        {
            // Matches the decimal choices of TempDisplayStandardToUnit, except that "BTU/h/SqF"
            // has no case here and falls to the default.
            switch (key)
            {
                #region 一种情况显示整数，其他情况显示小数

                case "m":
                    return topCountOfDecimals;
                case "㎡":
                    return topCountOfDecimals;
                case "kg":
                    return topCountOfDecimals;
                case "W":
                    return bottomCountOfDecimals;
                case "W/m":
                    return standardCountOfDecimals;

                #endregion
                #region 一种情况显示整数，其他情况显示小数

                case "'":
                    return bottomCountOfDecimals;
                case "SqF":
                    return bottomCountOfDecimals;
                case "lb":
                    return bottomCountOfDecimals;
                case "BTU/h":
                    return bottomCountOfDecimals;
                case "BTU/(h·SqF)":
                    return bottomCountOfDecimals;
                case "BTU/(W·h)":
                    return bottomCountOfDecimals;

                #endregion

                default:
                    // Unknown keys use the caller's count; ValueToDisplayValue passes 2.
                    return count;
            }
        }

        /// <summary>
        /// 将传入的距离值（外部距离单位为底）转换为当前工程下对应的单位的对应的值
        /// </summary>
        /// <param name="standardValue">传入的距离值（厘米）</param>
        /// <returns>返回距离值（毫米）</returns>
        public string ValueToDisplayValue(string key, double standardValue)
        {
            // 获取BaseUnit[key]转转化对应的strExternalUnit（外部单位）
            // 通过内部单位获取外部单位
            string strExternalUnit = GetDisplayUnit(key);
            // The key serves as the internal unit, so a plain key such as "长度" falls to
            // GetValueFromUnit's default and keeps its value; the strExternalUnit argument is
            // overwritten inside the call.
            double returnValue = ConvertStandardValueToUnit(key, standardValue, strExternalUnit);
            // E.g. key "长度" with 3.456: the conversion leaves 3.456, shortMaxLen falls to its
            // default of 2, and the result is "3.46".
            return DisplayUnitValue(key, returnValue, shortMaxLen(key, 2));
        }

        /// <summary>
        /// 获取当前工程设置中对应字段的外部单位符号
        /// </summary>
        /// <param name="key">外部单位中的内部单位</param>
        /// <returns>返回外部单位中的外部单位</returns>
        public string GetDisplayUnit(string key)
        {
            // Reads the symbol for key directly from strBaseUnit as the constructor filled it.
            return strBaseUnit[key];
        }

        /// <summary>
        /// 传入的单位值的转化与处理---原始数据---A.B
        /// </summary>
        /// <param name="orginal">原始数据</param>
        /// <param name="base">对应的单位转化值</param>
        /// <returns></returns>
        public double OrginalValueToDisplayValue(double orginal, string @base)
        {
            // Same as GetStandardValueFromUnit, with the arguments swapped into its order.
            return GetStandardValueFromUnit(@base, orginal);
        }

        /// <summary>
        /// 将用户输入的被我们循环返回的转化值进行处理----表面值----A'.B
        /// </summary>
        /// <param name="inputString"></param>
        /// <param name="base"></param>
        /// <returns></returns>
        public double DisplayValueToOrginalValue(double inputString, string @base)
        {
            // Maps @base to its symbol, and ConvertStandardValueToUnit then looks that symbol up
            // again as a key. E.g. Metric "面积" → "㎡" → "㎡", and GetValueFromUnit returns the input
            // unchanged.
            var doubleTemp = ConvertStandardValueToUnit(strBaseUnit[@base], inputString);
            if (inputString.Equals(doubleTemp))
            {
                return doubleTemp;
            }
            else//当原始数据不等于处理后的结果时，可以将原始数据设置为处理后的结果
            {
                return doubleTemp;
            }
        }
    }
}
