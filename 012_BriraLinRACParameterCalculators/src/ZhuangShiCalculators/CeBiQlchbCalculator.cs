/*
 * Counts, for a ceiling element, the related openings whose family type belongs to a fixed list of
 * hotel ceiling finishes, and writes the total under "超高扣减总个数". Calculate checks options.InputObj
 * with IsCeiling, then SetPropertyValueBIMQlkcCgsp passes the lists to the private counting
 * method. The method walks options.HoleList and adds one per matching opening. For openings whose
 * type is also in the second list, it instead adds the number of matching elements inserted into
 * the opening's host.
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
    ///  BIM天棚成本表扣减总个数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "QLCHB")]
    public class CeBiQlchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        public static bool CheckBIMQlkcCgspIsOk(dynamic eleContext)
        {
            return IsCeiling(eleContext);
        }

        public static void SetPropertyValueBIMQlkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            // The two lists name different finishes. An opening named exactly as one of the four
            // entries in names is therefore not found in names1 and counts as one, so three
            // openings of type 酒店系统顶:石膏 add 3.
            string names = "酒店系统顶:实木,酒店系统顶:石膏,酒店系统顶:乳胶,酒店系统顶:石",
                   names1 = "酒店系统顶:MDF造型,酒店系统顶:软集成,酒店系统顶:铝扣板,酒店系统顶:实心吸音";
            GetPropertyValueBIMTCKcCgsp(eleContext, fobj, options, names, names1);
        }

        private static void GetPropertyValueBIMTCKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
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
            // Each step adds a whole number, so rounding to two places leaves the count unchanged;
            // the message shows the same total.
            fobj.SetValue("超高扣减总个数", Math.Round(totalCount, 2));
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据天花超高声 \r\n算出 超高扣减总个数  的值为:" + totalCount);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMQlkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMQlkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
