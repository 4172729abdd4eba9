/*
 * Works out the launcher's folders and file locations once, as static read-only fields built from
 * the folder of the running assembly, and offers lookups for the Revit program, model files,
 * add-in assemblies and config files. Static field initializers run in declaration order, so each
 * field may only use fields declared above it. AppFolder feeds DataFolder, and DataFolder feeds
 * ConfigsFolder. GetConfigPath needs ExeFolder, ConfigsFolder, DataFolder, BinFolder and AppFolder
 * set before VersionPath and the other config paths call it. Most lookups probe candidate places
 * in a fixed order with File.Exists or Directory.Exists and return the first hit, else a fallback.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using BriraLin.RAC.StartBriraLin.Utils;


namespace BriraLin.RAC.StartBriraLin.Setting
{
    public class StartSetting
    {
        /// <summary>
        /// revitSupportVersionConfig的名字
        /// </summary>
        public const string _revitSupportVersionConfigName = "RevitSupportVersion.config";

        /// <summary>
        /// StartBriraLin的文件夹
        /// </summary>
        public static readonly string ExeFolder
            = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// 上一级文件夹
        /// </summary>
        public static readonly string BinFolder
            = Path.GetDirectoryName(ExeFolder);

        /// <summary>
        /// 应用程序的目录
        /// </summary>
        public static readonly string AppFolder = GetAppFolder();

        /// <summary>
        /// 数据文件目录
        /// 如果存在Exe\Data，则去Exe\Data查找数据文件
        /// 如果Exe存在数据文件，则Exe查找数据文件
        /// 否则，去AppFolder\Data查找数据文件
        /// </summary>
        public static readonly string DataFolder = GetDataFolder();

        /// <summary>
        /// Config文件夹
        /// </summary>
        public static readonly string ConfigsFolder = Path.Combine(DataFolder, "Config");

        /// <summary>
        /// RevitSupportVersionConfigPath的路径
        /// </summary>
        public static readonly string RevitSupportVersionConfigPath = GetRevitSupportVersionConfigPath();

        /// <summary>
        /// BriraLinRac.cfg路径
        /// </summary>
        public static readonly string BriraLinRacPath = GetBriraLinRacPath();

        /// <summary>
        /// BriraLinResource的路径
        /// </summary>
        public static readonly string BriraLinResourcePath = GetResourcesFolder();

        /// <summary>
        /// BriraLinSamplesConfig的路径
        /// </summary>
        public static readonly string BriraLinSamplesConfigPath = Path.Combine(ConfigsFolder, "BriraLinSamples.config");

        /// <summary>
        /// Version.config的路径
        /// </summary>
        public static readonly string VersionPath = GetConfigPath("Version.config");

        /// <summary>
        /// BriraLinSamples的路径
        /// </summary>
        public static readonly string BriraLinSamplesFolder = Path.Combine(AppFolder, "BriraLinSamples");

        /// <summary>
        /// Rvt 后缀
        /// </summary>
        public static readonly string ExtensionRvt = ".rvt";

        /// <summary>
        /// Bimc后缀
        /// </summary>
        public static readonly string ExtensionBimc = ".bimc";

        /// <summary>
        /// User
        /// </summary>
        public static readonly string UserFolder = Path.Combine(AppFolder, @"User\");

        /// <summary>
        /// StartUpInfo.cfg路径
        /// </summary>
        public static readonly string StartInfoPath = Path.Combine(UserFolder, @"StartUpInfo.config");

        /// <summary>
        /// BriraLinProductRunFlagPath
        /// </summary>
        public static readonly string BriraLinProductRunFlagPath = Path.Combine(UserFolder, @"BriraLinProductRunFlag");

        /// <summary>
        /// 环境变量：代替Revit.exe启动的程序（如Revit的替身宿主）；没有Revit的机器上，产品查找也把它当作已安装的Revit
        /// </summary>
        public const string RevitHostVariable = "BRIRALIN_REVIT_HOST";

        /// <summary>
        /// The program started for the chosen product: the one RevitHostVariable names, else
        /// Revit.exe in the product's install folder.
        /// </summary>
        public static string GetRevitExePath(string installLocation)
        {
            // A non-empty BRIRALIN_REVIT_HOST value wins over the install folder, whatever that
            // folder is.
            var hostPath = Environment.GetEnvironmentVariable(RevitHostVariable);
            if (!string.IsNullOrEmpty(hostPath)) return hostPath;
            // A null install location yields the bare relative name Revit.exe.
            return Path.Combine(installLocation ?? string.Empty, "Revit.exe");
        }

        //得到Revit的文件地址 (App.GetRevitFileName's body, here outside the WPF App class)
        public static string GetRevitFileName(string revitFilePath)
        {
            // Stays empty for a null or empty argument and for a file that does not exist, so
            // callers get an empty string in those cases.
            var revitFilePathTmp = string.Empty;
            if (!string.IsNullOrEmpty(revitFilePath))
            {
                FileInfo modelFile = new FileInfo(revitFilePath);
                string extension = modelFile.Extension;
                if (modelFile.Exists)
                {
                    // string.Equals is case-sensitive here, so an extension written as .RVT or
                    // .BIMC takes the unsupported branch.
                    if (extension.Equals(StartSetting.ExtensionRvt))//Revit 模型文件
                    {
                        revitFilePathTmp = revitFilePath;
                    }
                    else if (extension.Equals(StartSetting.ExtensionBimc))//BriraLin 本地文件
                    {
                        // Only the trailing extension is swapped, e.g. C:\m\a.bimc becomes
                        // C:\m\a.rvt; the resulting .rvt file is not checked for existence.
                        var reg = new Regex(string.Format("(?i){0}$", StartSetting.ExtensionBimc));
                        revitFilePathTmp = reg.Replace(revitFilePath, StartSetting.ExtensionRvt);
                    }
                    else//不支持后缀文件
                    {
                        // Any other extension returns the CommonDataManage.m_strNOEXT value in
                        // place of a path, so callers can tell it apart from a model file name.
                        revitFilePathTmp = CommonDataManage.m_strNOEXT;
                    }
                }
            }
            return revitFilePathTmp;
        }

        private static string GetRevitSupportVersionConfigPath()
        {
            return GetConfigPath(_revitSupportVersionConfigName);
        }

        /// <summary>
        /// AppFolder:应用程序目录，StartBriraLin.exe所在的目录就是根目录
        /// </summary>
        /// <returns></returns>
        private static string GetAppFolder()
        {
            // A copy of StartBriraLin.exe directly in ExeFolder makes ExeFolder the application
            // root.
            if (File.Exists(Path.Combine(ExeFolder, "StartBriraLin.exe"))) return ExeFolder;
            var defaultBase = "Data";
            var sampleName = "StartBriraLin.exe";
            //从Exe目录网上找 每一层都找
            var nowRootPath = ExeFolder;
            // Checks at most three levels for a Data\StartBriraLin.exe marker; if none matches,
            // the result is the folder three levels above ExeFolder.
            for (int i = 0; i < 3; i++)
            {
                // Example: ExeFolder C:\A\B\C with the marker at C:\A\Data\StartBriraLin.exe
                // checks C:\A\B\C\Data, then C:\A\B\Data, then C:\A\Data, and returns C:\A.
                var sample = Path.Combine(nowRootPath, defaultBase, sampleName);
                if (File.Exists(sample)) break;
                // At a drive root GetDirectoryName returns null, and the walk restarts from
                // ExeFolder instead of failing.
                nowRootPath = Path.GetDirectoryName(nowRootPath) ?? ExeFolder;
            }
            return nowRootPath;
        }

        /// <summary>
        /// 数据文件目录
        /// 如果存在Exe\Data，则去Exe\Data查找数据文件
        /// 如果Exe存在数据文件，则Exe查找数据文件
        /// 否则，去AppFolder\Data查找数据文件
        /// </summary>
        /// <returns></returns>
        private static string GetDataFolder()
        {
            // Same marker test as GetAppFolder: the exe folder itself then serves as the data
            // folder.
            if (File.Exists(Path.Combine(ExeFolder, "StartBriraLin.exe"))) return ExeFolder;

            // A Data subfolder holding the marker exe is used next.
            if (File.Exists(Path.Combine(ExeFolder, "Data", "StartBriraLin.exe")))
                return Path.Combine(ExeFolder, "Data");

            // Relies on AppFolder being initialized already, which its earlier declaration
            // guarantees.
            return Path.Combine(AppFolder, "Data");
        }

        private static string GetBriraLinRacPath()
        {
            return GetConfigPath("BriraLinRac.cfg");
        }

        public static string GetAddInAssemblyPath(string revitVersion, string assemblyName)
        {
            // Search order is ExeFolder, then ExeFolder\<version>, then BinFolder\<version>; e.g.
            // version 2014 and X.dll checks ...\2014\X.dll under each of the last two.
            var fullNamePath = Path.Combine(ExeFolder, assemblyName);
            if (File.Exists(fullNamePath)) return fullNamePath;

            fullNamePath = Path.Combine(ExeFolder, revitVersion, assemblyName);
            if (File.Exists(fullNamePath)) return fullNamePath;

            fullNamePath = Path.Combine(BinFolder, revitVersion, assemblyName);
            if (File.Exists(fullNamePath)) return fullNamePath;

            // Empty string, not null, when no candidate exists.
            return string.Empty;
        }

        /// <summary>
        /// 获取某个配置文件的路径
        /// - (Exe)\配置文件
        /// - (Config)\配置文件
        /// - (Data)\配置文件
        /// - (Bin)\配置文件
        /// - (App)\配置文件
        /// 如果都找不到，那么就返回 (Data)\配置文件
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath(string fileName)
        {
            // Order is Exe, Config (that is Data\Config), Data, Bin, App; the first existing file
            // wins.
            var firstPath = Path.Combine(ExeFolder, fileName);
            if (File.Exists(firstPath)) return firstPath;
            var secondPath = Path.Combine(ConfigsFolder, fileName);
            if (File.Exists(secondPath)) return secondPath;
            var threePath = Path.Combine(DataFolder, fileName);
            if (File.Exists(threePath)) return threePath;
            // The Data path is kept as the fallback, so a missing file still yields a location,
            // e.g. one that XmlUtils.Deserialize treats as absent.
            string forthPath = threePath;
            var fourthPath = Path.Combine(BinFolder, fileName);
            if (File.Exists(fourthPath)) return fourthPath;
            var fifthPath = Path.Combine(AppFolder, fileName);
            if (File.Exists(fifthPath)) return fifthPath;
            return forthPath;
        }

        /// <summary>
        /// 获取Resource文件夹
        /// - (App)\Resource
        /// - (Data)\Resource
        /// - (Exe)\Resource
        /// 如果都找不到，那么使用 (Data)\Resource
        /// </summary>
        /// <returns></returns>
        private static string GetResourcesFolder()
        {
            // Unlike GetConfigPath, App is checked first and the checks are for folders, not
            // files.
            var firstPath = Path.Combine(AppFolder, "Resource");
            if (Directory.Exists(firstPath)) return firstPath;

            var secondPath = Path.Combine(DataFolder, "Resource");
            if (Directory.Exists(secondPath)) return secondPath;
            string thirdPath = secondPath;
            var fourthPath = Path.Combine(ExeFolder, "Resource");
            if (Directory.Exists(fourthPath)) return fourthPath;

            // Falls back to Data\Resource even when that folder does not exist.
            return thirdPath;
        }
    }
}
