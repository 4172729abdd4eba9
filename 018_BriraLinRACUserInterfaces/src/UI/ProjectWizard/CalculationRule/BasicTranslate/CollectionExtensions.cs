using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Utility
{
    /// <summary>
    /// Runs an action on each item of a collection.
    /// </summary>
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
