using System;
using LocalDataCacheSvr;
using LoggerSvrMgr;

namespace BriraLin.Services.Request
{
    /// <summary>
    /// The sign-in tokens by the address of the document signed in for: the user the collaboration
    /// client's session is logged on with, its token the session's id.
    /// </summary>
    public class SecretParam
    {
        public SecretParam(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        /// <summary>
        /// The user last signed in for this address; null: nobody is signed in (no session is open,
        /// or the client's logger knows no user in it).
        /// </summary>
        public RacUser GetLatestSecret()
        {
            Guid sessionId = LocalDataCache.Instance.UniqueSessionId;
            if (sessionId == Guid.Empty)
            {
                return null;
            }
            LoggedOnUserInformation user = LoggerService.Instance.RemoteLoggerSvr.PeekLoggedOnUserInformation(sessionId);
            return user == null ? null : new RacUser { Name = user.UserName, Token = sessionId.ToString() };
        }
    }
}
