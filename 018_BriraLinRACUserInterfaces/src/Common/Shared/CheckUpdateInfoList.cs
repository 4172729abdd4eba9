using BriraLin.RAC.ExtensionService.Core.Data;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// The product's updates: what an update check found.
    /// </summary>
    public class CheckUpdateInfoList
    {
        /// <summary>
        /// The newest release the server knows of; null when the server couldn't be reached.
        /// </summary>
        public ClientVersionInfo Latest { get; set; }

        /// <summary>
        /// What the check tells the user.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Whether the newest release is newer than this installation.
        /// </summary>
        public bool HasUpdate { get; set; }
    }
}
