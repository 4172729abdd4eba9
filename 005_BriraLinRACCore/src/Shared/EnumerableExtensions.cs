using System;
using System.Collections.Generic;

namespace BriraLin.Shared
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// True when the sequence has no item.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            using (var enumerator = items.GetEnumerator())
            {
                return !enumerator.MoveNext();
            }
        }

        /// <summary>
        /// True when the sequence has an item (a null sequence has none).
        /// </summary>
        public static bool NotEmpty<T>(this IEnumerable<T> items)
        {
            return items != null && !items.IsEmpty();
        }
    }
}
