/*
 * Writes the cover-strip type for ceiling elements of one exact family type. Calculate compares
 * the family type name of options.InputObj with a fixed L-shaped strip name and, on a match,
 * stores that same name under "盖缝条类型". When the name differs, Calculate returns false and writes
 * nothing. GetBIMGzztxQjSelIndex is a separate public selector that returns PerimeterLength for
 * any family type name containing "压条1". The class derives from BaseParameterCalculator rather
 * than ZhuangShiParameterCalculator.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 顶面盖缝条长度
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "GZZTXGZZTX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiGzztxCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// 构件类型
        /// </summary>
        private const string BIMGzztxLxHypertextName = "盖缝条类型";

        /// <summary>
        /// 盖缝条长度
        /// </summary>
        private const string BIMGzztxQjHypertextName = "盖缝条长度";


        /// <summary>
        /// This is a substring test, so longer names such as the L-shaped strip type checked below
        /// also satisfy it.
        /// </summary>
        public static SelIndex GetBIMGzztxQjSelIndex(dynamic eleContext)
        {
            string name = eleContext.FamilyTypeName;
            if (name.Contains("压条1"))
            {
                return SelIndex.PerimeterLength;
            }
            return SelIndex.NoCalculate;
        }

        public static bool CheckBIMGzztxLxIsOk(dynamic eleContext)
        {
            string checkValue = "To_B_BIM_压条1_18_JXCGZ_30*35_CY(L型-金工)";


            // The comparison is exact and case-sensitive through string.Equals, so any difference
            // in suffix, spacing or brackets fails the check.
            return checkValue.Equals(FENVOVELCommonLibrary.GetFamilyTypeName(eleContext));
        }

        private static bool CheckBIMGzztxQjIsOk(dynamic eleContext)
        {
            const string INTERIOR_DOTWALL = "To_B_BIM_压条1_39_JXCGZ_25*18_CY(L型-防撞)";

            string famName = FENVOVELCommonLibrary.GetFamilyTypeName(eleContext);
            return INTERIOR_DOTWALL.Equals(famName);
        }

        public static void SetPropertyValueBIMGzztxLx(dynamic eleContext, InterResult result, CalculatorOptions options)
        {
            // The value written is the element's own family type name, which after the check in
            // Calculate equals checkValue.
            string famTypeName = FENVOVELCommonLibrary.GetFamilyTypeName(eleContext);
            result.SetValue(BIMGzztxLxHypertextName, famTypeName);

            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   " 算出 \r\n顶面盖缝条类型 的值为:" + famTypeName);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            if (CheckBIMGzztxLxIsOk(options.InputObj))
            {
                SetPropertyValueBIMGzztxLx(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
