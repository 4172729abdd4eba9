namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The unit of a result's value and the value as a number text.
    /// </summary>
    public partial class InterResult
    {
        public string Unit { get; set; }

        /// <summary>
        /// A result given as values by key (kept as named values; a number among them is also its value).
        /// </summary>
        public InterResult(System.Collections.Generic.IDictionary<System.Guid, string> values)
            : this()
        {
            foreach (var pair in values)
            {
                _values[pair.Key.ToString()] = pair.Value;
                double number;
                if (double.TryParse(pair.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    Value = number;
                }
            }
        }

        public string ParseValue { get; set; }

        /// <summary>
        /// Sets a named value on the result and gives the result.
        /// </summary>
        public InterResult SetPropertyValue(string name, object value)
        {
            _values[name] = value;
            return this;
        }

        /// <summary>
        /// The value as text: its text, else its number.
        /// </summary>
        public string ValueReflectWithoutType
        {
            get { return Text ?? Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
    }
}
