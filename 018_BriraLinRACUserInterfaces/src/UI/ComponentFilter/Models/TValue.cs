namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// A required value: one value (min and max the same), or a range whose open ends are null.
    /// </summary>
    public class TValue : ReqValue
    {
        public TValue(string text, object value)
            : this(text, value, value)
        {
        }

        public TValue(string text, object minValue, object maxValue)
            : base(text)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public object MinValue { get; private set; }

        public object MaxValue { get; private set; }
    }
}
