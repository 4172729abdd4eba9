using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// A property's values on one instance.
    /// </summary>
    public class FilterPropertyValue
    {
        public FilterPropertyValue(object value)
        {
            Values = value == null || value as string == string.Empty ? new List<object>() : new List<object> { value };
        }

        public IList<object> Values { get; private set; }

        /// <summary>
        /// The first value; with orEmpty, an empty text when there is none.
        /// </summary>
        public object ValueAsObject(bool orEmpty)
        {
            return Values.Count > 0 ? Values.First() : (orEmpty ? string.Empty : null);
        }
    }
}
