using System.IO;
using System.Reflection;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The add-in's start-up settings.
    /// </summary>
    public class StartService
    {
        private static readonly StartService instance = new StartService();

        public static StartService Instance
        {
            get { return instance; }
        }

        public ConfigService ConfigService
        {
            get { return ConfigService.Instance; }
        }
    }

    /// <summary>
    /// Where the add-in lives.
    /// </summary>
    public class ConfigService
    {
        internal static readonly ConfigService Instance = new ConfigService();

        /// <summary>
        /// The folder of the add-in's assembly, with a closing separator.
        /// </summary>
        public string ApplicationRootFolder
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar; }
        }
    }
}
