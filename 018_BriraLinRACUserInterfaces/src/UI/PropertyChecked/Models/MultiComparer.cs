using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models
{
    /// <summary>
    /// Properties of one component type with one code are one property of the selection.
    /// </summary>
    public class MultiComparer : IEqualityComparer<PropertyItem>
    {
        public bool Equals(PropertyItem x, PropertyItem y)
        {
            if (ReferenceEquals(x, y)) return true;
            return x != null && y != null && x.TypeId == y.TypeId && x.Code == y.Code;
        }

        public int GetHashCode(PropertyItem obj)
        {
            return obj == null ? 0 : ((int)obj.TypeId * 397) ^ (obj.Code ?? string.Empty).GetHashCode();
        }
    }
}
