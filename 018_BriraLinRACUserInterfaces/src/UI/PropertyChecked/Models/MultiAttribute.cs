using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models
{
    /// <summary>
    /// A property shared by the components selected, with each component's value of it (text as the
    /// property pane shows it).
    /// </summary>
    public class MultiAttribute
    {
        public MultiAttribute(PropertyItem item)
            : this(item, new List<string>())
        {
        }

        public MultiAttribute(PropertyItem item, IList<string> values)
        {
            Item = item;
            Values = values;
        }

        public PropertyItem Item { get; private set; }

        /// <summary>
        /// The values of the selected components, one per component.
        /// </summary>
        public IList<string> Values { get; private set; }

        public string Name
        {
            get { return Item.Name; }
        }

        public string Code
        {
            get { return Item.Code; }
        }
    }
}
