/*
 * Converts a width string to a number. A string with no character for which IsNotAlpha holds is
 * parsed directly. Otherwise GetAllDividerValueOfComponent supplies the value, either directly or
 * as a multiplier.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    /// <summary>
    ///     宽度变量值转换
    /// </summary>
    public static partial class WallWidthConverter
    {
        public static double StringWidthConvertToDouble(ModelInstance inst, string widthValue)
        {
            //非字母时
            if(!widthValue.ToCharArray().Any(IsNotAlpha))
            {
                return double.Parse(widthValue);
            }

            // When this first query returns -1, the result is a second query's value instead of
            // anything parsed from widthValue.
            if(Math.Abs(GetAllDividerValueOfComponent("096aa6b8-87ed-4b41-8330-c898125eeb8a", ModelTool.Model.Length,
                "width", inst, true, true) - -1) < float.Epsilon)
            {
                return GetAllDividerValueOfComponent("096aa6b8-87ed-4b41-8330-c898125eeb8a", 5, "width", inst, true);
            }

            var divider = GetAllDividerValueOfComponent("096aa6b8-87ed-4b41-8330-c898125eeb8a", 5, "width", inst);

            // Only characters accepted by IsAlpha are kept before parsing. double.Parse throws
            // FormatException if the remaining text is not a number.
            var value = double.Parse(new String(widthValue.ToCharArray().Where(
                                                    IsAlpha).ToArray()).ToLower().Replace("v", "V")) * divider;

            return value;
        }
    }
}
