/*
 * Counts, for a wall element, the related openings that belong to a fixed set of modular-component
 * and system door and window family types, and writes that count as a result property. Calculate
 * first checks options.InputObj with IsWallAndEws and only then runs the 超宽 setter. The 超高 setter
 * uses the same family lists and differs only in the property name it writes. Both setters hand
 * their lists to one shared counting routine. That routine walks options.HoleList and, for some
 * openings, the elements inserted into the opening's host. The class is exported for ceiling
 * components under the key "AZCHB", and because it is NonShared, MEF creates a fresh instance for
 * each import.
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
    /// BIM按装扣减个数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "AZCHB")]
    public class CeBiAzchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// BIM案装扣减超宽属性
        /// </summary>
        private const string BIMAzkcHypertextName = "案装扣减超宽";

        /// <summary>
        /// BIM案装扣减超高属性
        /// </summary>
        private const string BIMAzkcgspHypertextName = "案装扣减超高";
        
        /// <summary>
        /// Picks the selection index from a substring test on the family type name: any name
        /// containing "收口条" gives JXZD7, and every other name gives NoCalculate.
        /// </summary>
        public static object GetBIMAzkcgspSpSelIndex(dynamic eleContext)
        {
            string name = eleContext.FamilyTypeName;
            if (name.Contains("收口条"))
            {
                return SelIndex.JXZD7;
            }
            return SelIndex.NoCalculate;
        }

        public static bool CheckBIMAzkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMAzkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            // Both lists are comma-joined text searched with string.Contains, so a family type
            // name matches when it appears anywhere in that text. names1 is names with the
            // arc-shaped modular component appended.
            string names = "模块化组件:立柱,模块化组件:门窗洞口,模块化组件:墙体,模块化组件:软包板,系统门窗-墙:门联窗,系统门窗-墙:窗,系统门窗-墙:门", names1 = names + ",模块化组件:圆弧形";

            GetPropertyValueBIMKcCgsp(eleContext, fobj, options,
                                      names,
                                      names1, BIMAzkcHypertextName);
        }    

        public static void SetPropertyValueBIMAzkcGspCgsp(dynamic eleContext, InterResult fobj,
                                                          CalculatorOptions options)
        {
            string names = "模块化组件:立柱,模块化组件:门窗洞口,模块化组件:墙体,模块化组件:软包板,系统门窗-墙:门联窗,系统门窗-墙:窗,系统门窗-墙:门", names1 = names + ",模块化组件:圆弧形";

            GetPropertyValueBIMKcCgsp(eleContext, fobj, options,
                                      names,
                                      names1, BIMAzkcgspHypertextName);
        }

        /// <summary>
        /// Sums a count over options.HoleList. An opening whose name is in names but not in names1
        /// adds 1. An opening also found in names1 adds the number of elements inserted into its
        /// host whose own type name is in names. For example, a host with three inserted elements,
        /// two of them on the list, adds 2. The total stays a double and is written unrounded under
        /// hypertextName.
        /// </summary>
        private static void GetPropertyValueBIMKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                      string names, string names1, string hypertextName)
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
                        // insert_To_Element_Ids_size gives the loop bound and
                        // gethintouch_H_E_I_E(j) gives the element id at each index; each id is
                        // resolved through FindElement with ComponentType.Roofs.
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
             fobj.SetValue(hypertextName, totalCount);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据安装扣减超宽/高声 \r\n算出 "+ hypertextName+ " 的值为:" + totalCount);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMAzkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMAzkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

          #endregion
    }
}
