namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// A Revit parameter's value as the filter lists it.
    /// </summary>
    public class FilterParameterValue
    {
        public FilterParameterValue(bool hasValue, object value)
        {
            HasValue = hasValue;
            Value = value;
        }

        public bool HasValue { get; private set; }

        public object Value { get; private set; }
    }
}
