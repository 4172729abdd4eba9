/*
 * Resolves the application's folder layout and configuration file locations once, when the class
 * is first used, and sets up logging. The static fields are filled in declaration order: the app,
 * data, rules and resources folders come first, because GetConfigPath probes them to find each
 * config file. The user, temp and add-in paths are then built under the app folder. After those
 * fields, the static constructor creates the log folder and points an environment variable at it.
 * It then prunes old logs, starts log4net from its XML file if present, and loads the version
 * record.
 */
namespace BriraLin.RAC.Core
{
    using BriraLin.Framework;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml.Serialization;

    public class CoreSetting : FrameworkSetting
    {
        public const byte BriraLin_Revit = 1;

        /// <summary>
        /// These initializers run top to bottom before the static constructor, and each later one
        /// reads the earlier ones; moving a GetConfigPath-based field above ConfigsFolder or
        /// ResourcesFolder would pass null into Path.Combine and fail type initialization.
        /// </summary>
        public static readonly string AppFolder = GetAppFolder();
        public static readonly string DataFolder = GetDataFolder();
        public static readonly string RulesFolder = GetRulesFolder();
        public static readonly string ResourcesFolder = GetResourcesFolder();
        public static readonly string DatabaseConfigPath = Path.Combine(DataFolder, Consts.DatabaseConfigFileName);
        public static readonly string ConfigsFolder = Path.Combine(DataFolder, "Configs");
        public static readonly string MappingConfigPath = GetConfigPath(Consts.MappingConfigFileName);
        public static readonly string CombineConvertConfigPath = GetConfigPath(Consts.CombineCvtConfigFileName);
        public static readonly string ProvinceIdsConfigPath = GetConfigPath(Consts.ProvinceIdConfigFileName);
        public static readonly string ParticularTypeConfigName = GetConfigPath(Consts.ParticularTypeConfigFileName);
        public static readonly string AutoSaveConfigPath = GetConfigPath(Consts.AutoSaveConfigFileName);
        public static readonly string BIMCResourcePath = GetConfigPath(Consts.BIMCResourceConfigFileName);

        public static readonly string UserFolder = Path.Combine(AppFolder, Consts.UserFolderName);
        public static readonly string TempFolder = Path.Combine(AppFolder, "Temp");
        public static readonly string DatabaseConvertRulePath = Path.Combine(UserFolder, Consts.ConvertRuleFileName);
        public static readonly string AddInFolder = Path.Combine(AppFolder, "AddIn");
        public static readonly string UserBehaviorsPath = Path.Combine(TempFolder, Consts.UserBehaviorsFileName);

        public static readonly string VendorId = "CYSJY";
        public static readonly ProjectVersion ProjectVersion;
        public static string VersionName;
        public static string VersionNumber;
        public static string VersionBuild;
        private static readonly string VersionPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CoreSetting()
        {
            // VersionPath is set before the final LoadVersionInfo call, which reads it.
            VersionPath = GetConfigPath(Consts.VersionConfigFileName);

            LogConfigFileName = Consts.LogConfigFileName;
            LogConfigTagName = Consts.LogConfigTagName;
            LogEnvironmentVariable = Consts.LogEnvironmentVariable;

            LogConfigPath = Path.Combine(ConfigsFolder, LogConfigFileName);
            LogFolder = Path.Combine(TempFolder, Consts.LogFolderName);
            // Creation here is not guarded, so a failure surfaces as a TypeInitializationException
            // on the first use of CoreSetting.
            if (!Directory.Exists(LogFolder))
            {
                Directory.CreateDirectory(LogFolder);
            }

            // The variable is set for the current process only, and before log4net is configured,
            // so anything read from it while the config loads already sees LogFolder.
            Environment.SetEnvironmentVariable(LogEnvironmentVariable, LogFolder, EnvironmentVariableTarget.Process);
            DeleteOverdueLogs(30);
            if (File.Exists(LogConfigPath))
            {
                // ConfigureAndWatch also reloads the logging setup when this file changes; without
                // the file, log4net is left unconfigured by this class.
                log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(LogConfigPath));
            }
            ProjectVersion = LoadVersionInfo();
        }

        /// <summary>
        /// 获取相对应的用户文件夹位置
        /// </summary>
        /// <param name="fileName">文件名称，相对路径</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserFilePath(string fileName)
        {
            // On a creation failure the error is logged and an empty string is returned instead of
            // a path, so callers must check for it; a rooted fileName makes Path.Combine return
            // fileName unchanged.
            if (!Directory.Exists(UserFolder))
            {
                try
                {
                    Directory.CreateDirectory(UserFolder);
                }
                catch (Exception ex)
                {
                    Logger.Error("CoreSetting下创建用户数据文件夹出错", ex);
                    return string.Empty;
                }
            }
            return Path.Combine(UserFolder, fileName);
        }

        /// <summary>
        /// 获取相对应的本地临时文件夹位置
        /// </summary>
        /// <param name="fileName">文件名称，相对路径</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTempFilePath(string fileName)
        {
            // Same pattern as GetUserFilePath, but under TempFolder; an empty string signals that
            // the folder could not be created.
            if (!Directory.Exists(TempFolder))
            {
                try
                {
                    Directory.CreateDirectory(TempFolder);
                }
                catch (Exception ex)
                {
                    Logger.Error("CoreSetting下创建临时文件夹出错", ex);
                    return string.Empty;
                }
            }
            return Path.Combine(TempFolder, fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFamiliesFolder(string versionNumber)
        {
            // GetDataFolder is evaluated again on each call rather than reading DataFolder, so
            // file checks are repeated; a null or empty version gives the plain Families folder.
            if (!string.IsNullOrEmpty(versionNumber)) return Path.Combine(GetDataFolder(), "Families", versionNumber);
            return Path.Combine(GetDataFolder(), "Families");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFamiliesFolder()
        {
            // Uses the mutable VersionNumber field, which this class never assigns, so until
            // something sets it the result is the unversioned Families folder.
            if (!string.IsNullOrEmpty(VersionNumber)) return Path.Combine(GetDataFolder(), "Families", VersionNumber);
            return Path.Combine(GetDataFolder(), "Families");
        }

        /// <summary>
        /// 配置工具集在main下面，那应用路径就是本身。
        /// 如果RAM在RAC下面，那应用路径就是本身。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetAppFolder()
        {
            // A database config beside the executable means a flat layout. Otherwise the config
            // subfolder is looked for in the exe folder and its ancestors.
            if (File.Exists(Path.Combine(ExeFolder, Consts.DatabaseConfigFileName))) return ExeFolder;
            //根据配置文件层级结构进行路径的获取
            string devFilePath = Path.Combine(Consts.DevBIMCConfigsFolderName, Consts.DatabaseConfigFileName);
            string tmpFolder = ExeFolder;
            // Three levels are probed: for an exe folder D with parents C, B, A, it checks D, C,
            // then B; if none matches, the loop still moves up a third time and A is returned.
            for (int i = 0; i < 3; i++)
            {
                string tmpFilePath = Path.Combine(tmpFolder, devFilePath);
                if (File.Exists(tmpFilePath)) break;
                // Path.GetDirectoryName yields null at a drive root, so the walk falls back to
                // ExeFolder instead of passing null on.
                tmpFolder = Path.GetDirectoryName(tmpFolder) ?? ExeFolder;
            }
            return tmpFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDataFolder()
        {
            if (File.Exists(Path.Combine(ExeFolder, Consts.DatabaseConfigFileName))) return ExeFolder;
            if (File.Exists(Path.Combine(ExeFolder, Consts.DevBIMCConfigsFolderName,Consts.DatabaseConfigFileName)))
                return Path.Combine(ExeFolder, Consts.DevBIMCConfigsFolderName);
            // Relies on AppFolder, which is initialized just before DataFolder.
            return Path.Combine(AppFolder, Consts.DevBIMCConfigsFolderName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //判断是否为Rules配置的路径
        private static bool IsRulesPath(string path)
        {
            // A folder qualifies only if it has all three subfolders; any one missing rejects it.
            return Directory.Exists(Path.Combine(path, "Mappings"))
                   && Directory.Exists(Path.Combine(path, "Dependencies"))
                   && Directory.Exists(Path.Combine(path, "MetaData"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //按照创建时候确定的Rules路径确定方法。
        private static string GetRulesFolder()
        {
            // Dedicated rule subfolders are tried before the bare folders, and the first match
            // wins. When no candidate qualifies, AppFolder is returned even though it lacks the
            // rule structure.
            string[] pathList = new string[]
                {
                    Path.Combine(ExeFolder,Consts.BIMCWebRuleFolderName),Path.Combine(BinFolder,Consts.BIMCWebRuleFolderName),
                    Path.Combine(AppFolder,Consts.BIMCWebRuleFolderName),Path.Combine(DataFolder,Consts.BIMCWebRuleFolderName),
                    ExeFolder, BinFolder,AppFolder, DataFolder
                };
            foreach (string path in pathList)
            {
                if (IsRulesPath(path)) return path;
            }
            return AppFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //确定资源文件夹位置
        private static string GetResourcesFolder()
        {
            string tmpFolder = Path.Combine(AppFolder, Consts.ResourcesFolderName);
            if (Directory.Exists(tmpFolder)) return tmpFolder;
            tmpFolder = Path.Combine(DataFolder, Consts.ResourcesFolderName);
            if (Directory.Exists(tmpFolder)) return tmpFolder;
            // If no candidate exists, the data-folder location is returned as the default rather
            // than the last one probed, so the result may not exist yet.
            string defaultFolder = tmpFolder;
            tmpFolder = Path.Combine(ExeFolder, Consts.ResourcesFolderName);
            if (Directory.Exists(tmpFolder)) return tmpFolder;
            return defaultFolder;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetConfigPath(string fileName)
        {
            //按照顺序优先查找配置文件路径
            //主程序目录
            string tmpPath = Path.Combine(ExeFolder, fileName);
            // Search order is exe folder, Configs, data folder, bin folder, app folder, resources
            // folder; the first existing file wins.
            if (File.Exists(tmpPath)) return tmpPath;
            //Configs文件夹
            tmpPath = Path.Combine(ConfigsFolder, fileName);
            if (File.Exists(tmpPath)) return tmpPath;
            //数据路径目录
            tmpPath = Path.Combine(DataFolder, fileName);
            if (File.Exists(tmpPath)) return tmpPath;
            // When no copy exists anywhere, the data-folder path is returned, giving callers a
            // fixed place to create the file.
            string defaultPath = tmpPath;
            //程序路径目录
            tmpPath = Path.Combine(BinFolder, fileName);
            if (File.Exists(tmpPath)) return tmpPath;
            //程序所在根目录
            tmpPath = Path.Combine(AppFolder, fileName);
            if (File.Exists(tmpPath)) return tmpPath;
            //资源目录
            tmpPath = Path.Combine(ResourcesFolder, fileName);
            if (File.Exists(tmpPath)) return tmpPath;
            //返回程序判断确定的路径
            return defaultPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //读取配置参数
        private static ProjectVersion LoadVersionInfo()
        {
            // A missing or unreadable version file yields a default ProjectVersion, so
            // ProjectVersion is never null from this path; parse errors are logged, not thrown.
            if (File.Exists(VersionPath))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ProjectVersion));
                    using (StreamReader streamReader = new StreamReader(VersionPath, Encoding.UTF8))
                    {
                        return xmlSerializer.Deserialize(streamReader) as ProjectVersion;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
            }
            return new ProjectVersion();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //删除较早时间的日志
        private static void DeleteOverdueLogs(int days)
        {
            if (!Directory.Exists(LogFolder)) { return; }
            DateTime currentDate = DateTime.Now.Date;
            // The pattern matches any name containing "log_" and ending in ".txt", but date
            // parsing expects the year, month and day to be the second to fourth parts.
            IEnumerable<string> logFileList = Directory.EnumerateFiles(LogFolder, "*log_*.txt");
            string[] fileNameParts;
            DateTime logDate;
            foreach (string logFile in logFileList)
            {
                try
                {
                    // Splitting "log_YYYY-MM-DD.txt" on '_', '-' and '.' gives ["log", YYYY, MM,
                    // DD, "txt"]. A prefix such as "app_log_" shifts the parts, so the conversion
                    // throws and the file is kept.
                    fileNameParts = Path.GetFileName(logFile).Split(new char[] { '_', '-', '.' });
                    logDate = new DateTime(Convert.ToInt32(fileNameParts[1]), Convert.ToInt32(fileNameParts[2]), Convert.ToInt32(fileNameParts[3]));
                    // Age is counted in whole local days and must exceed the limit: with 30, a
                    // file dated 31 days ago is deleted and one from 30 days ago is kept.
                    if ((currentDate - logDate.Date).Days > days)
                    {
                        File.Delete(logFile);
                    }
                }
                catch (Exception)
                {
                    // A file whose name does not give a date, or that cannot be deleted, is skipped.
                }
            }
        }
    }
}
