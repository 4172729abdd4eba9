using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The door and window calculators write the fields of the component (count, area, width,
    /// height ...) into a property list by position, rounded to the decimals its names take.
    /// </summary>
    public partial class CalculatorOptions
    {
        private PropertyList _propertyList;
        private NamedPrecisions _namesAndPrecisions;

        public PropertyList GetPropertyList()
        {
            return _propertyList ?? (_propertyList = new PropertyList());
        }

        public NamedPrecisions NamesAndPrecisions
        {
            get { return _namesAndPrecisions ?? (_namesAndPrecisions = new NamedPrecisions()); }
        }

        /// <summary>
        /// The Id of the current instance.
        /// </summary>
        public Guid ComponentId
        {
            get { return CurrentInstance == null ? Guid.Empty : CurrentInstance.Id; }
        }
    }

    /// <summary>
    /// The values of a component's fields by position (texts).
    /// </summary>
    public class PropertyList : List<string>
    {
        public void SetValue(int index, string value)
        {
            while (Count <= index)
            {
                Add(null);
            }
            this[index] = value;
        }
    }

    /// <summary>
    /// The decimals of each field by its name: 3 (millimetres of a metre) unless set.
    /// </summary>
    public class NamedPrecisions : Dictionary<string, int>
    {
        public new int this[string name]
        {
            get
            {
                int precision;
                return TryGetValue(name, out precision) ? precision : 3;
            }
            set { base[name] = value; }
        }
    }
}
