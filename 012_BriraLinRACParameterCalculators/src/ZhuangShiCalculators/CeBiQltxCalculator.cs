/*
 * Sets either the wall length or a fixed trim type for ceiling trim elements, chosen by the exact
 * family type name of options.InputObj. Calculate checks the wavy skirting type first and, on a
 * match, writes the polyline length under "墙长". Only when that check fails does it test the
 * top-wall strip type and write the text "顶面装饰线(木质)" under "踢线类型". When neither name matches, it
 * returns false and writes nothing. GetBIMQltxQjSelIndex is a separate selector that returns
 * ASpecifiedLengthOfPerimeter for names containing "软质材料1".
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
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
    /// 顶面踢线长度
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.Ceiling, "QLTX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiQltxCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// 构件类型
        /// </summary>
        private const string BIMQltxLxHypertextName = "踢线类型";

        /// <summary>
        /// 墙长
        /// </summary>
        private const string BIMQltxQjHypertextName = "墙长";


        public static SelIndex GetBIMQltxQjSelIndex(dynamic eleContext)
        {
            // Any exception while reading or testing the name, such as one from a null
            // FamilyTypeName, falls back to NoCalculate instead of propagating.
            try
            {
                string name;
                name = eleContext.FamilyTypeName;
                if (name.Contains("软质材料1"))
                {
                    return SelIndex.ASpecifiedLengthOfPerimeter;
                }
                return SelIndex.NoCalculate;
            }
            catch (Exception e)
            {
                return SelIndex.NoCalculate;
            }
        }

        public static bool CheckBIMQltxLxIsOk(dynamic eleContext)
        {
            string checkValue = "To_B_BIM_软质材料1_20_JXCGZ_D15_OB(墙顶压条)";


            return checkValue.Equals(FENVOVELCommonLibrary.GetFamilyTypeName(eleContext));
        }

        private static bool CheckBIMQltxQjIsOk(dynamic eleContext)
        {
            string interiorDotWall = "To_B_BIM_软质材料3_99_JXCGZ_D100_OB(波浪踢脚线)";


            return interiorDotWall.Equals(FENVOVELCommonLibrary.GetFamilyTypeName(eleContext));
        }

        public static void SetPropertyValueBIMQltxLx(dynamic eleContext, InterResult result, CalculatorOptions options)
        {
            string valueToSet;
            // The value does not depend on the element, so every element that passes
            // CheckBIMQltxLxIsOk gets the same text.
            valueToSet = "顶面装饰线(木质)";

            result.SetValue(BIMQltxLxHypertextName, valueToSet);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件id:" +eleContext.Id+
                    " 算出 \r\n BIMQltxLx 的值为:" + valueToSet);
            }
        }

        private static void SetPropertyValueBIMQltxQj(dynamic eleContext, InterResult result, CalculatorOptions options)
        {
            // The polyline length is rounded to two places before UnitConvert is applied with
            // GeometryUtils.MilliMeter2Feet, so the stored value is the converted form of the
            // rounded length.
            double polylineLength = new ArxFacade(eleContext).GetPlineLength();

            double valueToSet;
            valueToSet = UnitConvert(GeometryUtils.MilliMeter2Feet, Math.Round(polylineLength, 2));
            result.SetValue(BIMQltxQjHypertextName, valueToSet);
            if (options.RunMode == RuleItemRunMode.RunByItem)
            {
                options.SetMessageToUI(eleContext, " 对于族: " + Family + " 类型:  " + Type + "  构件 该构件Id为:" + eleContext.Id +
                                                   " 算出 \r\n顶面踢线长度 的值为:" + valueToSet);
            }
        }

        #region IParameterCalculator Members

        public bool Calculate(ProjectParameterRuleItem ruleItem, InterResult result, CalculatorOptions options)
        {
            // Each check is an exact comparison with a different name, so at most one of them can
            // match; checking the length case first decides nothing beyond that.
            if (CheckBIMQltxQjIsOk(options.InputObj))
            {
                SetPropertyValueBIMQltxQj(options.InputObj, result, options);
                return true;
            }
            if (CheckBIMQltxLxIsOk(options.InputObj))
            {
                SetPropertyValueBIMQltxLx(options.InputObj, result, options);
                return true;
            }
            return false;
        }

        #endregion
    }
}
