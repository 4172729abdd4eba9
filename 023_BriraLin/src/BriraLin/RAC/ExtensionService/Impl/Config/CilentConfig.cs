/*
 * Creates one shared CilentConfig on first use and exposes an ExeConfigurationFileMap pointing at
 * ExtensionService.Impl.ExtesionServices.config beside the executing assembly, so callers can open
 * that file instead of the application's own config.
 */
using System.IO;
using System.Configuration;
using System.Security.Cryptography;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BriraLin.RAC.ExtensionService.Impl.FactoryPool;

namespace BriraLin.RAC.ExtensionService.Impl.Config
{
    public class CilentConfig
    {
        static CilentConfig _instance;
        public readonly string ServiceConfigFilePath;
        public static CilentConfig Instance
        {
            get
            {
                // Built on the first read of Instance; later reads return the same object.
                if (_instance == null)
                    _instance = new CilentConfig();
                return _instance;
            }
        }
        public ExeConfigurationFileMap ExeConfigurationFileMap { get; private set; }
        private CilentConfig()
        {
            // Resolved from the executing assembly's folder, not the current working directory.
            ServiceConfigFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ExtensionService.Impl.ExtesionServices.config");
            ExeConfigurationFileMap = new ExeConfigurationFileMap
            { ExeConfigFilename = ServiceConfigFilePath };
        }
    }

}
