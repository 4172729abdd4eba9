/*
 * Sorts an IList in place and keeps it stable: each item is paired with its first index, the pairs
 * are sorted, ties broken by that index, and the items are written back in the new order.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public static class ListExtensions
    {
        /// <summary>
        /// Sorts any list in place by the comparison, keeping equal items in their order.
        /// </summary>
        public static void Sort<T>(this IList<T> list, Comparison<T> comparison)
        {
            var keyed = new List<KeyValuePair<int, T>>();
            for (int i = 0; i < list.Count; i++)
            {
                keyed.Add(new KeyValuePair<int, T>(i, list[i]));
            }
            keyed.Sort((a, b) =>
            {
                int result = comparison(a.Value, b.Value);
                // List.Sort is not stable, so ties fall back to the first index; equal items at 2
                // and 5 keep 2 first.
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });
            for (int i = 0; i < keyed.Count; i++)
            {
                list[i] = keyed[i].Value;
            }
        }
    }
}
