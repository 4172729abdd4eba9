/*
 * Totals a weighted cover-strip length for a wall element from the related openings whose family
 * type is in a fixed masonry and insulation list, and writes it under "超宽扣减的总面积". Calculate checks
 * options.InputObj with IsWallAndEws and then runs SetPropertyValueBIMGzkcCgsp, which passes the
 * lists and the property name to the private summing method. That method reads the "缝条长度" property
 * either from the opening itself or from the matching elements inserted into the opening's host.
 * It then scales and rounds each opening's value, weights it by GetVariationShapeSolid and adds it
 * to the total. GetBIMKcgspSpSelIndex returns CeilingGgspSp for every element.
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
    ///  BIM盖缝条成本表扣减的总面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "GZCHB")]
    public class CeBiGzchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// BIM扣减总面积超高属性
        /// </summary>
        private const string BIMGzCgspChgdHypertextName = "超高扣减的总面积";

        /// <summary>
        /// 盖缝条扣减的总面积超宽属性
        /// </summary>
        private const string BIMGzkcHypertextName = "超宽扣减的总面积";


        public static object GetBIMKcgspSpSelIndex(dynamic eleContext)
        {
            return SelIndex.CeilingGgspSp;
        }

        public static bool CheckBIMGzkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMGzkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string names =
                    "内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:软包,内保温1-仅供保温系统使用:实木,砌体:砌块,砌体:抹灰,砌体:软包,砌体:实木",
                   names1 =
                           "内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:实木,内保温1-仅供保温系统使用:软包,混凝土和实心水泥墙:A类组合砖,混凝土和实心水泥墙:抹灰,砌体:砌块,砌体:抹灰,砌体:实木,砌体:软包,硅酸铝防火内保温:实木,硅酸铝防火内保温:砌块,硅酸铝防火内保温:软包,硅酸铝防火内保温:抹灰,外墙专用:砌体";
            GetPropertyValueBIMGzKcCgsp(eleContext, fobj, options, names, names1, BIMGzkcHypertextName);
        }

        /// <summary>
        /// A raw length of 2350 becomes 2350 / 1000 = 2.35 after rounding to two places. With a
        /// GetVariationShapeSolid result of 50, that opening adds 2.35 × 50 / 100 = 1.175 to the
        /// total.
        /// </summary>
        private static void GetPropertyValueBIMGzKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                        string names, string names1, string hypertextName)
        {
            double gareaChgdAll = 0, msAreaAll = 0;
            foreach (dynamic holeElement in options.HoleList)
            {
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    string msArea;
                    double tempValue;
                    if (!names1.Contains(holeElement.FamilyTypeName))
                    {
                        msArea = holeElement.Properties.Item("缝条长度").Value;
                    }
                    else
                    {
                        double msHolArea = 0;
                        dynamic insertedCount = holeElement.HostObj.insert_To_Element_Ids_size();

                        for (int j = 0; j < insertedCount; j++)
                        {
                            int id = holeElement.HostObj.gethintouch_H_E_I_E(j);
                            dynamic items = options.InputApp.RaCApplication.FindElement(id, ComponentType.Roofs);
                            string targetName = items.FamilyTypeName;
                            if (names.Contains(targetName))
                            {
                                msHolArea += items.Properties.Item("缝条长度").Value;
                            }
                        }
                        // The summed host lengths are turned back into text only so they share
                        // that conversion with the other branch.
                        msArea = msHolArea.ToString();
                    }
                    tempValue = Math.Round((Convert.ToDouble(msArea)/1000), 2);

                    msAreaAll = msAreaAll + tempValue;
                    double weightedValue = tempValue*
                                   FENVOVELCommonLibrary.GetVariationShapeSolid(holeElement)/
                                   100;
                    gareaChgdAll = gareaChgdAll + weightedValue;
                }
            }
            // NumberRounding returns the two-place total as a string, and that string, not a
            // double, is what gets stored and shown in the message.
            string value = FENVOVELCommonFunctions.NumberRounding(gareaChgdAll, 2);
            fobj.SetValue(hypertextName, value);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据盖缝条超宽声 \r\n算出 算出 " + hypertextName + " 的值为:" + value);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMGzkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMGzkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
