using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators
{
    public static class CollectionExtensions
    {
        /// <summary>Whether the list is null or holds nothing.</summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>Adds the items at the end of the list, in their order.</summary>
        public static void AddRange<T>(this LinkedList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.AddLast(item);
            }
        }

        /// <summary>Whether the list holds something.</summary>
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return !items.IsNullOrEmpty();
        }
    }
}
