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

        /// <summary>Whether the list holds something.</summary>
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return !items.IsNullOrEmpty();
        }
    }
}
