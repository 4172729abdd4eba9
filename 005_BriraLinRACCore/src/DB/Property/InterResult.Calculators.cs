namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// What the initialization calculators hand back besides a full result: a bare number (the
    /// result's value), a blank result (no value), a value under a name.
    /// </summary>
    public partial class InterResult
    {
        /// <summary>
        /// A result without a value: the property is left blank rather than set to zero.
        /// </summary>
        public static InterResult Blank
        {
            get { return new InterResult { IsSucceed = false }; }
        }

        public static implicit operator InterResult(double value)
        {
            return new InterResult(value);
        }

        /// <summary>
        /// Sets a named value; a number so given is also the result's value.
        /// </summary>
        public void AddOrUpdateProperty(string name, object value)
        {
            _values[name] = value;
            if (value is double || value is int || value is float || value is long || value is decimal)
            {
                Value = System.Convert.ToDouble(value);
            }
        }
    }
}
