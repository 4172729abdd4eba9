// Stand-in for the collaboration client's remote logger (written from its callers: the about box and the
// sign-in tokens the commands read): the logger is a server of another program, absent here; the
// stand-in knows the one session it holds, the local user's (LocalDataCacheSvr.LocalDataCache).
using System;
using LocalDataCacheSvr;

namespace LoggerSvrMgr
{
    /// <summary>
    /// The connection to the collaboration client's logger server.
    /// </summary>
    public class LoggerService
    {
        private static readonly LoggerService instance = new LoggerService();

        public static LoggerService Instance
        {
            get { return instance; }
        }

        public RemoteLoggerSvr RemoteLoggerSvr
        {
            get { return new RemoteLoggerSvr(); }
        }
    }

    /// <summary>
    /// The logger server's answers.
    /// </summary>
    public class RemoteLoggerSvr
    {
        /// <summary>
        /// The user logged on in the given session: the local user in the local session; null for
        /// any other session.
        /// </summary>
        public LoggedOnUserInformation PeekLoggedOnUserInformation(Guid sessionId)
        {
            if (sessionId == Guid.Empty || sessionId != LocalDataCache.Instance.UniqueSessionId)
            {
                return null;
            }
            return new LoggedOnUserInformation { UserName = Environment.UserName };
        }
    }

    /// <summary>
    /// A logged-on user as the logger server tells of it (a local user has no e-mail address).
    /// </summary>
    public class LoggedOnUserInformation
    {
        public string UserName { get; set; }

        public string EmailAddress { get; set; }
    }
}
