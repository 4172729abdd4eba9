// Stand-in for the collaboration client's remote logger (written from the about box, its only
// caller): the logger is a server of another program, absent here, so it knows no logged-on user.
using System;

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
        /// The user logged on in the given session; null when the server knows no such session
        /// (always here: no server runs).
        /// </summary>
        public LoggedOnUserInformation PeekLoggedOnUserInformation(Guid sessionId)
        {
            return null;
        }
    }

    /// <summary>
    /// A logged-on user as the logger server tells of it.
    /// </summary>
    public class LoggedOnUserInformation
    {
        public string EmailAddress { get; set; }
    }
}
