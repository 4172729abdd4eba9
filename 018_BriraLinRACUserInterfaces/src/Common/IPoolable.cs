using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// A window the pool keeps: how its form is made (shared, or anew for each use).
    /// </summary>
    public interface IPoolable
    {
        CreationPolicy PullFormCreationPolicy { get; }
    }

    public static class PoolExtensions
    {
        /// <summary>
        /// Runs the action on each item of a copy of the list, so the action may take items out of it.
        /// </summary>
        public static void ForeachEx<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList())
            {
                action(item);
            }
        }
    }
}
