/*
 * Counts deduction units for a wall element from related storefront column and signboard openings,
 * and writes the total under "超高扣减总个数". Calculate checks options.InputObj with IsWallAndEws, then
 * SetPropertyValueBIMTakkcCgsp passes a fixed list of family types to the private counting method.
 * Each opening whose type name is found in that list adds four times a column count taken from its
 * "塔柱个数" property. No host-inserted elements are visited.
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
    /// BIM塔柱成本表扣减个数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "TAZCHB")]
    public class CeBiTazchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        public static bool CheckBIMTakkcCgspIsOk(dynamic eleContext)
        {
            return IsWallAndEws(eleContext);
        }

        public static void SetPropertyValueBIMTakkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            string names = "门面改造:16mm柱包骨架,门面改造:225-300转角,门面改造:18mm柱包骨架(罗马柱),门面改造:225-300(罗马柱),门面改造:两面招牌,门面改造:三面招牌";
            GetPropertyValueBIMTAKcCgsp(eleContext, fobj, options, names);
        }

        private static void GetPropertyValueBIMTAKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                        string names)
        {
            double totalCount = 0;
            foreach (dynamic holeElement in options.HoleList)
            {
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    dynamic ele = holeElement.Properties;

                    double elementCount = 0;
                    // Only 4, 6 and 8 keep their own value; any other value, such as 5 or 12,
                    // counts as 10, so each opening adds 16, 24, 32 or 40. For example, two
                    // openings with 6 and 7 add 24 + 40 = 64.
                    if (Convert.ToDouble(ele.Item("塔柱个数").Value) == 4)
                    {
                        elementCount = elementCount + 4 * 4;
                    }
                    else if (Convert.ToDouble(ele.Item("塔柱个数").Value) == 6)
                    {
                        elementCount = elementCount + 6 * 4;
                    }
                    else if (Convert.ToDouble(ele.Item("塔柱个数").Value) == 8)
                    {
                        elementCount = elementCount + 8 * 4;
                    }
                    else
                    {
                        elementCount = elementCount + 10 * 4;
                    }

                    totalCount = totalCount + elementCount;
                }
            }
            // Every step adds a whole number, so rounding to two places leaves the count
            // unchanged.
            fobj.SetValue("超高扣减总个数", Math.Round(totalCount, 2));
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据超高扣减个数声 \r\n算出 超高扣减总个数  的值为:" + totalCount);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMTakkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMTakkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
