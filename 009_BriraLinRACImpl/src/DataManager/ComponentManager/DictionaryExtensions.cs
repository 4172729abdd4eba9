using System.Collections.Generic;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// The value under the key, or the default when there is none.
        /// </summary>
        public static TValue GetVal<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
