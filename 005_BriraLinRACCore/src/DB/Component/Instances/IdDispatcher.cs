/*
 * Ids come from a per-type counter in a dictionary, and the shared Default instance serves callers
 * that don't make their own; the lock keeps concurrent calls on one dispatcher from reading the
 * same counter value.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// Hands out increasing ids, one sequence per object type, starting at 1.
    /// </summary>
    public class IdDispatcher
    {
        private static readonly IdDispatcher DefaultDispatcher = new IdDispatcher();
        private readonly IDictionary<Type, int> _lastIds = new Dictionary<Type, int>();

        public static IdDispatcher Default
        {
            get { return DefaultDispatcher; }
        }

        public int GetId<T>()
        {
            lock (_lastIds)
            {
                int last;
                // An unseen type leaves last at 0, so its first id is 1; a second call for the
                // same T gets 2.
                _lastIds.TryGetValue(typeof(T), out last);
                _lastIds[typeof(T)] = ++last;
                return last;
            }
        }
    }
}
