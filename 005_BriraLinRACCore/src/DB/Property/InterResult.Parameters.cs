using System;
using System.Collections.Generic;
using System.Globalization;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The result's named values as the parameter calculators read and write them: a value by key,
    /// a number or a text set under a key, several values saved at once, and the integer values
    /// (CalData.IntDic) the formulas take.
    /// </summary>
    public partial class InterResult
    {
        private readonly IDictionary<string, KeyValuePair<string, string>> _texts =
            new Dictionary<string, KeyValuePair<string, string>>();

        /// <summary>
        /// The named value set under the key; a key never set throws (KeyNotFoundException), as a
        /// missing input of a formula must.
        /// </summary>
        public object GetPropValue(string key)
        {
            var value = this[key];
            if (value == null)
            {
                throw new KeyNotFoundException("No value '" + key + "' in the result.");
            }
            return value;
        }

        /// <summary>
        /// The named value set under the key, converted to T; a key never set throws.
        /// </summary>
        public T GetPropValue<T>(string key)
        {
            var value = GetPropValue(key);
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets a number under the key.
        /// </summary>
        public void SetDoubleDic(string key, double value)
        {
            SetValue(key, value);
        }

        /// <summary>
        /// Sets a text under the key, with the constraint (the table condition) it was found
        /// under; the text is also the named value under the key.
        /// </summary>
        public void SetStrDic(string key, string value, string constraint)
        {
            _texts[key] = new KeyValuePair<string, string>(value, constraint);
            SetValue(key, value);
        }

        /// <summary>
        /// The constraint a text was set under (SetStrDic); null when none was set.
        /// </summary>
        public string GetStrConstraint(string key)
        {
            KeyValuePair<string, string> text;
            return _texts.TryGetValue(key, out text) ? text.Value : null;
        }

        /// <summary>
        /// Sets every value of the table under its key.
        /// </summary>
        public void SaveResults(IDictionary<string, object> values)
        {
            foreach (var pair in values)
            {
                SetValue(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// The result's values as calculation data: those that are whole numbers or convert to
        /// one, by name.
        /// </summary>
        public CalculationData CalData
        {
            get { return new CalculationData(this); }
        }
    }

    /// <summary>
    /// A result's values as calculation data (the integer values by name).
    /// </summary>
    public class CalculationData
    {
        public CalculationData(IEnumerable<KeyValuePair<string, object>> values)
        {
            IntDic = new Dictionary<string, int>();
            foreach (var pair in values)
            {
                if (pair.Value is IConvertible && !(pair.Value is string) && !(pair.Value is bool))
                {
                    var number = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                    IntDic[pair.Key] = (int)Math.Round(number);
                }
                else if (pair.Value is string)
                {
                    int number;
                    if (int.TryParse((string)pair.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        IntDic[pair.Key] = number;
                    }
                }
            }
        }

        /// <summary>
        /// The values that are whole numbers, by name (numbers are rounded).
        /// </summary>
        public IDictionary<string, int> IntDic { get; private set; }
    }
}
