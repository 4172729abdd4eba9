/*
 * Totals a weighted deduction for a wall element from the related openings whose family type is in
 * a fixed masonry, insulation and timber list, and writes it under "龙骨扣减的总面积". Calculate checks
 * options.InputObj with IsWallAndEws and then runs SetPropertyValueBIMLchbKcCgsp, which passes the
 * lists to the private summing method. For each matched opening, that method gets a measure either
 * from the opening itself or from the matching elements inserted into its host. It then rounds the
 * measure, weights it by GetVariationShapeSolid and adds it to the total. Whether the measure is a
 * crosswise screen length or the "面积" property depends on the host application version.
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
    /// BIM龙骨成本表扣减长度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "LCHB")]
    public class CeBiLchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        /// <summary>
        ///  BIM扣减总面积超高属性
        /// </summary>
        private const string BIMLchbcgspChgdHypertextName = "超高扣减的总面积";

        /// <summary>
        /// 龙骨扣减的总面积超宽属性
        /// </summary>
        private const string BIMLchbKcHypertextName = "龙骨扣减的总面积";


        public static object GetBIMKcgspSpSelIndex(dynamic eleContext)
        {
            return SelIndex.LengthDimensions;
        }

        public static bool CheckBIMLchbKcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMLchbKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string names = "砌体:砌块,砌体:抹灰,砌体:实木,砌体:软包,硅酸铝防火内保温:抹灰,硅酸铝防火内保温:软包,硅酸铝防火内保温:砌块,硅酸铝防火内保温:实木,内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:软包,内保温1-仅供保温系统使用:实木,大木作:方木",
                   names1 = "内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:软包,内保温1-仅供保温系统使用:实木,大木作:方木,砌体:砌块,砌体:抹灰,砌体:软包,砌体:实木,硅酸铝防火内保温:抹灰,硅酸铝防火内保温:实木,硅酸铝防火内保温:砌块,硅酸铝防火内保温:软包";
            GetPropertyValueBIMLchbKcCgsp(eleContext, fobj, options, names, names1, BIMLchbKcHypertextName);
        }

        /// <summary>
        /// Opening names and host-inserted names are both tested against names. names1 only decides
        /// whether an opening is measured directly or through its host's inserted elements.
        /// </summary>
        private static void GetPropertyValueBIMLchbKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                          string names, string names1, string hypertextName)
        {
            double gareaChgdAll = 0, msAreaAll = 0;

            foreach (dynamic holeElement in options.HoleList)
            {
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    // The version is parsed with int.Parse for every matched opening, so it must
                    // be integer text; from 2012 on, the English family-type label is used.
                    dynamic version = options.InputApp.Version;
                    string famType = "系统族：常规 - 50mm";
                    if (int.Parse(version) >= 2012)
                    {
                        famType = "System Family: Basic Wall - 50mm";
                    }
                    string msArea;
                    double tempValue;

                    if (!names1.Contains(holeElement.FamilyTypeName))
                    {
                        string famName="墙";
                        if (int.Parse(version) >= 2012)
                        {
                            famName = "Wall";
                        }
                        // famType is a fixed label, so this test depends only on the version. For
                        // 2012 and later, "System Family: Basic Wall - 50mm" contains "Wall", so
                        // GetDoubleSideCrosswiseLengthInScreen is used. Before 2012, the Chinese
                        // label holds no "墙", so the "面积" property is read.
                        if (famType.Contains(famName))
                        {
                            msArea = Convert.ToString(FENVOVELCommonLibrary.GetDoubleSideCrosswiseLengthInScreen(holeElement));
                        }
                        else
                        {
                            msArea = holeElement.Properties.Item("面积").Value;
                        }
                    }
                    else
                    {
                        double msHolArea = 0;

                        dynamic insertedCount = holeElement.HostObj.insert_To_Element_Ids_size();

                        for (int j = 0; j < insertedCount; j++)
                        {
                            int id = holeElement.HostObj.gethintouch_H_E_I_E(j);
                            dynamic items = options.InputApp.RaCApplication.FindElement(id,ComponentType.Roofs);
                            string targetName = items.FamilyTypeName;
                            if (names.Contains(targetName))
                            {
                                string famName = "墙";
                                if (int.Parse(version) >= 2012)
                                {
                                    famName = "Wall";
                                }
                                // This applies the same version-driven choice as above to each
                                // inserted element that matches names.
                                if (famType.Contains(famName))
                                {
                                    msHolArea += FENVOVELCommonLibrary.GetDoubleSideCrosswiseLengthInScreen(items);
                                }
                                else
                                {
                                    msHolArea += items.Properties.Item("面积").Value;
                                }
                            }
                        }
                        msArea = msHolArea.ToString();
                    }
                    // The measure is only rounded, not scaled: 12.346 becomes 12.35. With a
                    // GetVariationShapeSolid result of 80, that opening adds 12.35 × 80 / 100 =
                    // 9.88.
                    tempValue = Math.Round((Convert.ToDouble(msArea)), 2);

                    msAreaAll = msAreaAll + tempValue;
                    double weightedValue = tempValue*
                                   FENVOVELCommonLibrary.GetVariationShapeSolid(holeElement)/
                                   100;
                    gareaChgdAll = gareaChgdAll + weightedValue;
                }
            }
            // The stored value is the string returned by NumberRounding, not a double.
            string roundedTotal = FENVOVELCommonFunctions.NumberRounding(gareaChgdAll, 2);
            fobj.SetValue(hypertextName, roundedTotal);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据工程龙骨超宽声 \r\n算出 算出 " + hypertextName+ " 的值为:" + roundedTotal);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMLchbKcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMLchbKcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
