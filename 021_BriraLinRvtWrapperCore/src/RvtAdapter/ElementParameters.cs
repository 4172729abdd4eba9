using System;
using System.Globalization;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.RvtAdapter.DBUtility
{
    /// <summary>
    /// An element's parameters read by name.
    /// </summary>
    public static class ElementParameters
    {
        /// <summary>
        /// Whether the element has a parameter of this name.
        /// </summary>
        public static bool ContainsKey(this IElement element, string name)
        {
            return element.LookupParameter(name) != null;
        }

        /// <summary>
        /// The named parameter's value as T; false when the element has no such parameter with a value,
        /// or its value does not read as T.
        /// </summary>
        public static bool GetValue<T>(this IElement element, string name, out T value)
        {
            value = default(T);
            var parameter = element.LookupParameter(name);
            if (parameter == null || !parameter.HasValue)
            {
                return false;
            }
            object stored;
            switch (parameter.StorageType)
            {
                case StorageType.Double: stored = parameter.AsDouble(); break;
                case StorageType.Integer: stored = parameter.AsInteger(); break;
                case StorageType.String: stored = parameter.AsString(); break;
                default: return false;
            }
            try
            {
                value = (T)Convert.ChangeType(stored, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return false;
            }
        }
    }
}
