using System.Diagnostics;
using BriraLin.RAC.Common;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// The services the ribbon commands call.
    /// </summary>
    public static class ServiceFactory
    {
        private static readonly ConfigureService configureService = new ConfigureService();

        private static readonly AuthorizationService authorizationService = new AuthorizationService();

        public static ConfigureService ConfigureService
        {
            get { return configureService; }
        }

        public static AuthorizationService AuthorizationService
        {
            get { return authorizationService; }
        }
    }

    /// <summary>
    /// Settings and documents of the installation.
    /// </summary>
    public class ConfigureService
    {
        /// <summary>
        /// Opens the help document shipped in the data folder with its shell handler.
        /// </summary>
        public void Help()
        {
            Process.Start(Setting.HelpDocumentPath);
        }
    }
}
