using System;
using System.Globalization;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    public partial class BaseQiangCalculator
    {
        private const double MetresPerFoot = 0.3048;

        /// <summary>
        /// The factor of the range a value falls in, as the rule in force lists its ranges (each entry
        /// "lower~upper:factor", the lower bound taken in, the upper left out); 1 when no range holds it.
        /// </summary>
        protected double GetRangeCl(double value)
        {
            var rule = Option == null ? null : Option.DeductionRuleItem;
            var ranges = rule == null || rule.RuleList == null ? Enumerable.Empty<string>() : rule.RuleList;
            foreach (var range in ranges)
            {
                var parts = (range ?? string.Empty).Split('~', ':');
                double lower, upper, factor;
                if (parts.Length == 3 && TryParse(parts[0], out lower) && TryParse(parts[1], out upper) && TryParse(parts[2], out factor)
                    && value >= lower && value < upper)
                {
                    return factor;
                }
            }
            return 1.0;
        }

        /// <summary>A length in feet (the model's unit) in metres.</summary>
        protected static double ConvertFtToM(double feet)
        {
            return feet * MetresPerFoot;
        }

        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
