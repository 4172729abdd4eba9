/*
 * Holds add-in paths and config file names on top of CoreSetting. A static constructor fills the
 * read-only paths from inherited folders once, before Setting is first used. GetAddInAssemblyPath
 * searches the program folders for an assembly.
 */
using System.IO;
using BriraLin.Framework;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.Common
{
    /// <summary>
    /// The static readonly fields below are set only in the static constructor and cannot change
    /// afterwards.
    /// </summary>
    public class Setting : CoreSetting
    {
        public const string RevitSupportVersionConfigName = "RevitSupportVersion.config";
        public const string RacAssembliesConfigName = "BriraLinRac.cfg";

        public static readonly string LogoPath;
        public static readonly string HelpDocumentPath;
        public static readonly string ModelingDataFolder;
        public static readonly string RevitSupportVersionConfigPath;
        public static readonly string BriraLinRacPath;

        private static string GetBriraLinRacPath()
        {
            return GetConfigPath(RacAssembliesConfigName);
        }

        public static string GetAddInAssemblyPath(string revitVersion, string assemblyName)
        {
            // The search order is ExeFolder\a.dll, then ExeFolder\v\a.dll, then BinFolder\v\a.dll,
            // for version folder v and name a.dll. The first file that exists wins.
            string assemblyPath = Path.Combine(FrameworkSetting.ExeFolder, assemblyName);
            if (File.Exists(assemblyPath))
            {
                return assemblyPath;
            }

            assemblyPath = Path.Combine(FrameworkSetting.ExeFolder, revitVersion, assemblyName);
            if (File.Exists(assemblyPath))
            {
                return assemblyPath;
            }

            assemblyPath = Path.Combine(FrameworkSetting.BinFolder, revitVersion, assemblyName);
            if (File.Exists(assemblyPath))
            {
                return assemblyPath;
            }
            // An empty string rather than null means no copy was found, so callers must check for
            // it.
            return string.Empty;
        }

        private static string GetRevitSupportVersionConfigPath()
        {
            return GetConfigPath(RevitSupportVersionConfigName);
        }

        static Setting()
        {
            // Each path is joined with a backslash relative part under folders inherited from
            // CoreSetting.
            LogoPath = Path.Combine(ResourcesFolder, "Bitmaps\\Logo.png");
            HelpDocumentPath = Path.Combine(DataFolder, "Help\\Revit_Add-In.chm");
            ModelingDataFolder = Path.Combine(DataFolder, "ModelingData");
            RevitSupportVersionConfigPath = GetRevitSupportVersionConfigPath();
            BriraLinRacPath = GetBriraLinRacPath();
        }
    }
}
