using System.IO;
using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models
{
    /// <summary>
    /// A project's settings, by name.
    /// </summary>
    public class ProJectInfoConfig
    {
        /// <summary>
        /// The calculation mode (a CalMode's name).
        /// </summary>
        public string CalMode { get; set; }
    }

    /// <summary>
    /// Keeps the current project's settings of a name in an XML file beside the project's file
    /// ("{project}.{name}.xml"); a project with no file keeps none.
    /// </summary>
    public static class ProJectInfoConfigManager
    {
        public const string SETTINGS = "Settings";

        /// <summary>
        /// The settings kept; new, empty settings when none are.
        /// </summary>
        public static ProJectInfoConfig ReadProConfig(string name)
        {
            var path = ConfigPath(name);
            return (path == null ? null : XmlUtils<ProJectInfoConfig>.ImportFromXml(path)) ?? new ProJectInfoConfig();
        }

        public static void UpdateProConfig(string name, ProJectInfoConfig config)
        {
            var path = ConfigPath(name);
            if (path != null)
            {
                XmlUtils<ProJectInfoConfig>.ExportToXml(config, path, FileMode.Create);
            }
        }

        private static string ConfigPath(string name)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel;
            if (model == null || model.ModelDoc == null || string.IsNullOrEmpty(model.ModelDoc.PathName))
            {
                return null;
            }
            return model.GetProjectFilePathWithoutExtension() + "." + name + ".xml";
        }
    }
}
