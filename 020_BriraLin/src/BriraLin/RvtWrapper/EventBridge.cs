using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Subscribes a wrapper-side handler to a host event: the host's arguments are turned into the
    /// wrapper's, and after the handler ran, what it set (a cancel, a result) goes back to the
    /// host's arguments. The host-side handler is kept per host object, event and handler, so that
    /// removing the same handler through another wrapper of that object finds it.
    /// </summary>
    internal static class EventBridge
    {
        private static readonly Dictionary<Tuple<object, string, Delegate>, Delegate> Handlers = new Dictionary<Tuple<object, string, Delegate>, Delegate>();

        internal static EventHandler<TRvt> Add<TRvt, TBim>(object rvtSource, string name, object sender, EventHandler<TBim> handler, Func<TRvt, TBim> toBim, Action<TBim, TRvt> back = null)
        {
            if (handler == null)
            {
                return null;
            }
            EventHandler<TRvt> rvtHandler = (s, e) =>
            {
                var args = toBim(e);
                handler(sender, args);
                if (back != null)
                {
                    back(args, e);
                }
            };
            lock (Handlers)
            {
                Handlers[Tuple.Create(rvtSource, name, (Delegate)handler)] = rvtHandler;
            }
            return rvtHandler;
        }

        internal static EventHandler<TRvt> Remove<TRvt>(object rvtSource, string name, Delegate handler)
        {
            if (handler == null)
            {
                return null;
            }
            var key = Tuple.Create(rvtSource, name, handler);
            lock (Handlers)
            {
                Delegate rvtHandler;
                if (!Handlers.TryGetValue(key, out rvtHandler))
                {
                    return null;
                }
                Handlers.Remove(key);
                return (EventHandler<TRvt>)rvtHandler;
            }
        }
    }
}
