using System;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// Asks the update server about newer versions of the installation.
    /// </summary>
    public static class ProjectCheckService
    {
        /// <summary>
        /// No update server is configured for this installation: the check is not available and
        /// says so by throwing (the update command then ends as cancelled).
        /// </summary>
        public static CheckUpdateInfoList CheckProjectUpdateNew()
        {
            throw new NotSupportedException("The update server is not available.");
        }
    }
}
