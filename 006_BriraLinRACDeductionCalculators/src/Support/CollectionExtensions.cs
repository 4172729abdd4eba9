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
    }
}
