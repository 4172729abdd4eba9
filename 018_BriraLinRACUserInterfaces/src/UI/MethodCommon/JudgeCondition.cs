using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// One condition of a method template's judge condition (判断条件): a calculated property of the
    /// component (its name or code), a comparison and a value, e.g. HD&gt;=200 or CL='C30'. A template's
    /// JudgeCondition holds its conditions joined by " AND "; a component fits the template when it meets
    /// every one (an empty judge condition fits every component).
    /// </summary>
    public class JudgeCondition
    {
        public const string Separator = " AND ";

        /// <summary>
        /// The comparisons, longest first so that a condition is split at the whole sign.
        /// </summary>
        public static readonly string[] Operators = { ">=", "<=", "<>", "=", ">", "<" };

        private static readonly Regex Pattern = new Regex(@"^\s*(?<name>[^<>=]+?)\s*(?<op>>=|<=|<>|=|>|<)\s*(?<value>.*?)\s*$");

        public string Property { get; set; }

        public string Operator { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The condition as the judge condition stores it; a value that is no number is quoted.
        /// </summary>
        public override string ToString()
        {
            double number;
            var value = Value ?? string.Empty;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                value = "'" + value + "'";
            }
            return Property + Operator + value;
        }

        /// <summary>
        /// The conditions of a judge condition text; parts that are no condition are skipped.
        /// </summary>
        public static IList<JudgeCondition> Parse(string text)
        {
            var conditions = new List<JudgeCondition>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return conditions;
            }
            foreach (var part in Regex.Split(text, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                var match = Pattern.Match(part);
                if (!match.Success)
                {
                    continue;
                }
                conditions.Add(new JudgeCondition
                {
                    Property = match.Groups["name"].Value,
                    Operator = match.Groups["op"].Value,
                    Value = match.Groups["value"].Value.Trim('\'', '"')
                });
            }
            return conditions;
        }

        /// <summary>
        /// The judge condition text of the conditions that name a property.
        /// </summary>
        public static string Join(IEnumerable<JudgeCondition> conditions)
        {
            return string.Join(Separator, conditions.Where(c => !string.IsNullOrWhiteSpace(c.Property)).Select(c => c.ToString()));
        }

        /// <summary>
        /// Whether a component meets every condition of the text; getResult gives the component's
        /// calculated result of a property name or code (null where it has none, which fails the
        /// condition).
        /// </summary>
        public static bool IsSatisfied(string text, Func<string, InterResult> getResult)
        {
            return Parse(text).All(condition => condition.IsSatisfiedBy(getResult(condition.Property)));
        }

        /// <summary>
        /// Numbers are compared by value (the result's value against the condition's); other values by
        /// their text (the result's text, else its value), for = and &lt;&gt; only.
        /// </summary>
        public bool IsSatisfiedBy(InterResult result)
        {
            if (result == null)
            {
                return false;
            }
            double expected;
            if (string.IsNullOrEmpty(result.Text) && double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out expected))
            {
                int order = result.Value.CompareTo(expected);
                switch (Operator)
                {
                    case ">=": return order >= 0;
                    case "<=": return order <= 0;
                    case "<>": return order != 0;
                    case ">": return order > 0;
                    case "<": return order < 0;
                    default: return Math.Abs(result.Value - expected) < 1e-9;
                }
            }
            var actual = string.IsNullOrEmpty(result.Text) ? result.Value.ToString(CultureInfo.InvariantCulture) : result.Text;
            switch (Operator)
            {
                case "=": return string.Equals(actual, Value, StringComparison.OrdinalIgnoreCase);
                case "<>": return !string.Equals(actual, Value, StringComparison.OrdinalIgnoreCase);
                default: return false;
            }
        }
    }
}
