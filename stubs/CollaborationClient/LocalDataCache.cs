// Stand-in for the collaboration client's local session cache (written from the about box, its
// only caller): no client runs here, so no session was ever opened.
using System;

namespace LocalDataCacheSvr
{
    /// <summary>
    /// The collaboration client's cache of this machine's session.
    /// </summary>
    public class LocalDataCache
    {
        private static readonly LocalDataCache instance = new LocalDataCache();

        public static LocalDataCache Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The id of the session the client logged on with; Guid.Empty while none is open (always
        /// here: there is no client).
        /// </summary>
        public Guid UniqueSessionId
        {
            get { return Guid.Empty; }
        }
    }
}
