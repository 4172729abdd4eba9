/*
 * Counts deduction units for a wall element from related openings of the single family type
 * "铁艺和玻璃:铁艺3", and writes the total under "超高扣减总个数". Calculate checks options.InputObj with
 * IsWallAndEws and runs the setter and the counting method only when that check passes. Each
 * matching opening adds a fixed number chosen from its "射线个数" property, and no host-inserted
 * elements are visited.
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
    /// BIM铁组成本表扣减个数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "TZCHB")]
    public class CeBiTzchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        public static bool CheckBIMTzkkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMTzkkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string names = "铁艺和玻璃:铁艺3";
            GetPropertyValueBIMTZKcCgsp(eleContext, fobj, options, names);
        }

        private static void GetPropertyValueBIMTZKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                        string names)
        {
            double totalCount = 0;
            foreach (dynamic holeElement in options.HoleList)
            {
                // Even with a one-entry list, Contains matches any name that occurs inside
                // "铁艺和玻璃:铁艺3", not only the full name.
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    dynamic ele = holeElement.Properties;
                   
                    double elementCount = 0;
                    // A count of 4, 6 or 8 gives 4 × 6, 4 × 9 or 4 × 12, that is 24, 36 or 48, and
                    // any other count gives 4 × 15 = 60. For example, openings with 8 and 4 add 48
                    // + 24 = 72.
                    if (Convert.ToDouble(ele.Item("射线个数").Value) == 4)
                    {
                        elementCount = elementCount + 4*6;
                    }
                    else if (Convert.ToDouble(ele.Item("射线个数").Value) == 6)
                    {
                        elementCount = elementCount + 4*9;
                    }
                    else if (Convert.ToDouble(ele.Item("射线个数").Value) == 8)
                    {
                        elementCount = elementCount + 4*12;
                    }
                    else
                    {
                        elementCount = elementCount + 4*15;
                    }
                    totalCount = totalCount + elementCount;
                }
            }
            fobj.SetValue("超高扣减总个数", Math.Round(totalCount, 2));
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" +eleContext.Id+
                                                   "依据超高扣减个数声 \r\n算出 超高扣减总个数  的值为:" + totalCount);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMTzkkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMTzkkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
