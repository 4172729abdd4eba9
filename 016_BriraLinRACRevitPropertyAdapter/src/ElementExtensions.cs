using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// Writes values the adapters compute back onto the element.
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary>
        /// Sets the element's named text parameter; false when the element has no such parameter or
        /// it cannot be set.
        /// </summary>
        public static bool SetProperty(this IElement element, string name, string value)
        {
            IParameter parameter = element.get_Parameter(name);
            return parameter != null && !parameter.IsReadOnly && parameter.Set(value);
        }

        /// <summary>Whether two element ids name the same element (two nulls count as equal).</summary>
        public static bool IsEqual(this IElementId id, IElementId other)
        {
            return id == null || other == null ? id == other : id.IntegerValue == other.IntegerValue;
        }
    }
}
