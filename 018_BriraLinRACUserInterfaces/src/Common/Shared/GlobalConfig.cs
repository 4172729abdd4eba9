using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Settings the view commands read.
    /// </summary>
    public static class GlobalConfig
    {
        private static readonly Dictionary<bool, string> dictionary = new Dictionary<bool, string>();

        /// <summary>
        /// The language of the user interface's messages.
        /// </summary>
        public static string Language
        {
            get { return "zh-cn"; }
        }

        /// <summary>
        /// Decimal places the view boxes are rounded to.
        /// </summary>
        public static int DecimalPlaceValue
        {
            get { return 3; }
        }

        /// <summary>
        /// Start of a running minimum: any coordinate is below it.
        /// </summary>
        public static double MinDouble
        {
            get { return double.MaxValue; }
        }

        /// <summary>
        /// Start of a running maximum: any coordinate is above it.
        /// </summary>
        public static double MaxDouble
        {
            get { return double.MinValue; }
        }

        /// <summary>
        /// The thin components the layer display shows transparent: per entry the element ids as
        /// "name(id;id;...)". Empty until the user sets some.
        /// </summary>
        public static Dictionary<bool, string> Dictionary
        {
            get { return dictionary; }
        }

        /// <summary>
        /// How strongly a component is set apart in a view.
        /// </summary>
        public enum Distinguish
        {
            NONE,
            HALF,
            FULL
        }
    }
}
