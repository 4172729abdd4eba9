/*
 * Totals a weighted ceiling area for a ceiling element from related openings whose type is in a
 * fixed hotel-ceiling list, and writes it under "超宽扣减的总面积". Calculate checks options.InputObj with
 * IsCeiling, then SetPropertyValueBIMYdkcCgsp passes the lists to the private summing method. For
 * each matched opening, the method reads an area either from the opening or from matching elements
 * inserted into the opening's host. It then weights that area by GetVariationShapeSolid and adds
 * it to the total. The area property name depends on the host application version, and
 * GetBIMKcgspSpSelIndex returns CeilingGgspSp for every element.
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
    /// BIM依电成本表扣减的总面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "YDCHB")]
    public class CeBiYdchbCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// BIM扣减总面积超高属性
        /// </summary>
        private const string BIMYdCgspChgdHypertextName = "超高扣减的总面积";

        /// <summary>
        /// 依电成本表扣减的总面积超宽属性
        /// </summary>
        private const string BIMYdkcHypertextName = "超宽扣减的总面积";

        public static object GetBIMKcgspSpSelIndex(dynamic eleContext)
        {
            return SelIndex.CeilingGgspSp;
        }

        public static bool CheckBIMYdkcCgspIsOk(dynamic eleContext)
        {
            return IsCeiling(eleContext);
        }

        public static void SetPropertyValueBIMYdkcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options)
        {
            // qNames and hNames share no entry, so an opening named exactly as one of the four
            // qNames types reads its own area.
            string qNames = "酒店系统顶:实木,酒店系统顶:石膏,酒店系统顶:乳胶,酒店系统顶:石",
                   hNames = "酒店系统顶:MDF造型,酒店系统顶:软集成,酒店系统顶:实心吸音,酒店系统顶:铝扣板,酒店系统顶:铝方通,酒店系统顶:铝格栅";
            GetPropertyValueBIMYdKcCgsp(eleContext, fobj, options, qNames, hNames, BIMYdkcHypertextName);
        }

        private static void GetPropertyValueBIMYdKcCgsp(dynamic eleContext, InterResult fobj, CalculatorOptions options,
                                                        string names, string names1, string hypertextName)
        {
            double gareaChgdAll = 0, msAreaAll = 0;
            foreach (dynamic holeElement in options.HoleList)
            {
                // The version is read and parsed on every pass through HoleList, whether or not
                // the opening matches. From 2012 the area property is "Area"; before that it is
                // "顶棚面积".
                dynamic version = options.InputApp.Version;
                string targetFacuiProsName = "顶棚面积";
                if (int.Parse(version) >= 2012)
                {
                    targetFacuiProsName = "Area";
                }
                if (names.Contains(holeElement.FamilyTypeName))
                {
                    double msArea;
                    if (!names1.Contains(holeElement.FamilyTypeName))
                    {
                        msArea = Math.Round(holeElement.Properties.Item(targetFacuiProsName).Value, 2);
                    }
                    else
                    {
                        double msHolArea = 0;
                        dynamic insertedCount = holeElement.HostObj.insert_To_Element_Ids_size();
                       
                        for (int j = 0; j < insertedCount; j++)
                        {
                            int id = holeElement.HostObj.gethintouch_H_E_I_E(j);
                            // Inserted elements are resolved through options.InputApp.Application
                            // with ComponentType.Floor, not through RaCApplication with Roofs as
                            // in the wall calculators.
                            dynamic items = options.InputApp.Application.FindElement(id,ComponentType.Floor);
                            string targetName = items.FamilyTypeName;
                            if (names.Contains(targetName))
                            {
                                msHolArea += items.Properties.Item(targetFacuiProsName).Value;
                            }
                        }
                        msArea = Math.Round(msHolArea, 2);
                    }
                    msAreaAll = msAreaAll + msArea;
                    // For example, an area of 10.56 with a GetVariationShapeSolid result of 75
                    // adds 10.56 × 75 / 100 = 7.92.
                    double vulue = msArea*
                                   FENVOVELCommonLibrary.GetVariationShapeSolid(holeElement)/
                                   100;
                    gareaChgdAll = gareaChgdAll + vulue;
                }
            }
            // The string returned by NumberRounding is what gets stored and shown.
            string tempValue = FENVOVELCommonFunctions.NumberRounding(gareaChgdAll, 2);
            fobj.SetValue(hypertextName, tempValue);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   "依据天花超宽声 \r\n算出 算出 "+ hypertextName +" 的值为:" + tempValue);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMYdkcCgspIsOk(options.InputObj))
            {
                SetPropertyValueBIMYdkcCgsp(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
