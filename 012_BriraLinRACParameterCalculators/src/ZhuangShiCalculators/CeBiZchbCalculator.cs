/*
 * Totals a deduction length for a wall element from related light-steel and timber keel openings,
 * and writes it under "超高扣减的米数". Calculate checks options.InputObj with IsWallAndEws, then
 * SetPropertyValueBIMZkkcCgsp passes a fixed type list to the private summing method. For each
 * matching opening, that method turns the first number from GetDistanceAndFace into a target
 * length. It then rounds the target up to whole pieces, each one hundredth of the opening's "长度"
 * value. GetBIMKcgspSpSelIndex returns LengthDimensions for every element.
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
    ///  BIM轻钢架成本表扣减长度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "ZCHB")]
    public class CeBiZchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        public static object GetBIMKcgspSpSelIndex(dynamic eleContext)
        {
            return SelIndex.LengthDimensions;
        }

        public static bool CheckBIMZkkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMZkkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string names = "内保温1-仅供保温系统使用:龙骨架,轻钢龙骨双龙骨:50mm内浇龙骨,轻钢龙骨:高架木龙骨,轻钢龙骨:双排木龙骨,轻钢龙骨:单排木龙骨,轻钢龙骨:50mm内浇龙骨";
            GetPropertyValueBIMZkkCgsp(eleContext, fobj, options, names);
        }

        private static void GetPropertyValueBIMZkkCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                       string names)
        {
            double tempValue = 0;
            double targetValue;
            foreach (dynamic holeElement in options.HoleList)
            {
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    double qvalue = Math.Round(Convert.ToDouble(holeElement.Properties.Item("长度").Value), 2);
                    InterResult result1 = FENVOVELCommonLibrary.GetDistanceAndFace(holeElement,
                                                                                options.InputApp.RaCApplication);
                    // A first number within 0.001 of 1 is scaled by 3600; any other first number
                    // is scaled by twice FENVOVELCommonFunctions.AreaThreshold.
                    if (Math.Abs(result1.ObtainTheFirstNumberDouble() - 1) < 0.001)
                    {
                        targetValue = result1.ObtainTheFirstNumberDouble() * 3600;
                    }
                    else
                    {
                        targetValue = (result1.ObtainTheFirstNumberDouble() * (FENVOVELCommonFunctions.AreaThreshold * 2));
                    }
                    double findValue;
                    // With a length of 6000, one piece is 60. A target of 3600 needs ceil(3600 /
                    // 60) = 60 pieces, 3600 in all, while a target of 3601.8 needs 61 pieces,
                    // giving 3660. A target under 60 still counts one piece of 60.
                    if (targetValue < (qvalue / 100))
                    {
                        findValue = 1;
                    }
                    else
                    {
                        findValue = (Math.Ceiling(targetValue / (qvalue / 100)));
                    }
                    double okValue = findValue * (qvalue / 100);
                    tempValue = tempValue + okValue;
                }
            }
            // The stored total is rounded to two places, while the message shows it unrounded.
            fobj.SetValue("超高扣减的米数", Math.Round(tempValue, 2));
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据轻钢龙骨超高声 \r\n算出 超高扣减的米数  的值为:" + tempValue);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMZkkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMZkkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
