/*
 * Counts, for a wall element, the related openings whose family type is one of a fixed set of
 * masonry, insulation and concrete wall types, and writes the total under "超高扣减总个数". Calculate
 * checks options.InputObj with IsWallAndEws, and only then does SetPropertyValueBIMGlkcCgsp pass
 * the two type lists to the private counting method. The counting method walks options.HoleList.
 * It either adds one per opening or, for openings whose type is also in the second list, counts
 * the matching elements inserted into the opening's host. When the check fails, Calculate returns
 * false and writes nothing.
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
    /// BIM保温板成本表扣减个数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "GLCHB")]
    public class CeBiGlchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        public static bool CheckBIMGlkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMGlkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            // Each list is searched as text with string.Contains, so the order of entries within a
            // list has no effect on whether a name matches.
            string names = "内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:软包,内保温1-仅供保温系统使用:实木,砌体:砌块,砌体:抹灰,砌体:软包,砌体:实木,外墙专用:砌体,硅酸铝防火内保温:砌块,硅酸铝防火内保温:实木,硅酸铝防火内保温:软包,硅酸铝防火内保温:抹灰,混凝土和实心水泥墙:A类组合砖,混凝土和实心水泥墙:抹灰",
                   names1 = "内保温1-仅供保温系统使用:砌块,内保温1-仅供保温系统使用:实木,内保温1-仅供保温系统使用:软包,混凝土和实心水泥墙:A类组合砖,混凝土和实心水泥墙:抹灰,砌体:砌块,砌体:抹灰,砌体:实木,砌体:软包,硅酸铝防火内保温:实木,硅酸铝防火内保温:砌块,硅酸铝防火内保温:软包,硅酸铝防火内保温:抹灰,外墙专用:砌体";
            GetPropertyValueBIMGLKcCgsp(eleContext, fobj, options, names, names1);
        }

        /// <summary>
        /// Each matched opening adds either 1 or the count of host-inserted elements whose type
        /// name is in names. For example, two openings give 4 when one adds 1 and the other's host
        /// has four inserted elements of which three match. The total is rounded to two places when
        /// stored but shown unrounded in the run-by-item message.
        /// </summary>
        private static void GetPropertyValueBIMGLKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                        string names, string names1)
        {
            double totalCount = 0;
            foreach (dynamic holeElement in options.HoleList)
            {
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    if (!names1.Contains(holeElement.FamilyTypeName))
                    {
                        totalCount = totalCount + 1;
                    }
                    else
                    {
                        dynamic insertedCount = holeElement.HostObj.insert_To_Element_Ids_size();

                        double matchedCount = 0;
                        for (int j = 0; j < insertedCount; j++)
                        {
                            int id = holeElement.HostObj.gethintouch_H_E_I_E(j);
                            dynamic items = options.InputApp.RaCApplication.FindElement(id, ComponentType.Roofs);
                            string targetName = items.FamilyTypeName;
                            if (names.Contains(targetName))
                            {
                                matchedCount = matchedCount + 1;
                            }
                        }
                        totalCount = totalCount + matchedCount;
                    }
                }
            }
            fobj.SetValue("超高扣减总个数", Math.Round(totalCount, 2));
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据保温板超高声 \r\n算出 超高扣减总个数  的值为:" + totalCount);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMGlkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMGlkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
