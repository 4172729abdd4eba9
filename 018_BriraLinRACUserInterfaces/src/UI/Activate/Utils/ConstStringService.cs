using System.IO;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    /// <summary>
    /// Where the activation request form finds its choices (industries, professions, provinces
    /// and their cities): a file of the add-in's config folder.
    /// </summary>
    internal static class ConstStringService
    {
        public static readonly string ConfigFileFolder = CoreSetting.ConfigsFolder + Path.DirectorySeparatorChar;

        public const string FtpInfoFolder = "FtpInfo.config";
    }
}
