/*
 * Converts WPF colors to and from eight-digit hex strings in alpha, red, green, blue order, two
 * hex digits per channel. Parsing falls back to a fixed translucent white when the string is
 * missing or not exactly eight characters long.
 */
using System;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    public static class ColorUtils {
        public static System.Windows.Media.Color GetColorFromHexStr(string colorStr) {
            if(string.IsNullOrEmpty(colorStr) || colorStr.Length != 8) {
                return System.Windows.Media.Color.FromArgb(90, 255, 255, 255);
            }

            var a = Convert.ToByte(colorStr.Substring(0, 2), 16);
            var r = Convert.ToByte(colorStr.Substring(2, 2), 16);
            var g = Convert.ToByte(colorStr.Substring(4, 2), 16);
            var b = Convert.ToByte(colorStr.Substring(6, 2), 16);

            return System.Windows.Media.Color.FromArgb(a, r, g, b);
        }
        public static string GetColorHexStr(System.Windows.Media.Color color) {
            // PadLeft keeps each channel at two digits, so A=5 gives "05" and the result can be
            // parsed back by GetColorFromHexStr.
            return Convert.ToString(color.A, 16).PadLeft(2, '0') +
                   Convert.ToString(color.R, 16).PadLeft(2, '0') +
                   Convert.ToString(color.G, 16).PadLeft(2, '0') +
                   Convert.ToString(color.B, 16).PadLeft(2, '0');
        }
    }
}
