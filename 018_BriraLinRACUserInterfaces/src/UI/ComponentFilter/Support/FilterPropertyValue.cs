using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// A property's values on one instance.
    /// </summary>
    public class FilterPropertyValue
    {
        public FilterPropertyValue(string text)
        {
            Values = string.IsNullOrEmpty(text) ? new List<object>() : new List<object> { text };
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
