// Stand-in for the collaboration client's local session cache (written from its callers: the about box
// and the sign-in tokens the commands read). The client itself is another program and doesn't run here:
// the stand-in holds the session the local user works in, opened when this process first asks.
using System;

namespace LocalDataCacheSvr
{
    /// <summary>
    /// The collaboration client's cache of this machine's session.
    /// </summary>
    public class LocalDataCache
    {
        private static readonly LocalDataCache instance = new LocalDataCache();

        private readonly Guid sessionId = Guid.NewGuid();

        public static LocalDataCache Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The id of the session the local user is logged on with (Guid.Empty would mean none is open).
        /// </summary>
        public Guid UniqueSessionId
        {
            get { return sessionId; }
        }
    }
}
