using System;
using System.IO;
using BriraLin.Framework;

namespace BriraLin.RAC.Utilities.Logging
{
    public enum LogLevel
    {
        Error
    }

    /// <summary>
    /// The log the rule screens write to: the add-in's log.
    /// </summary>
    public class Log
    {
        public static readonly Log Singleton = new Log();

        public void Outlog(LogLevel level, string message)
        {
            FrameworkSetting.Logger.Error(message);
        }
    }
}

namespace BriraLin.RAC.Utilities.Utility
{
    public static class PathUtil
    {
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }
}

namespace BriraLin.RAC.Utilities.Diagnostics
{
    /// <summary>
    /// The host (Revit) process the add-in runs in.
    /// </summary>
    public static class RevitServicesManager
    {
        /// <summary>
        /// The host's main window (IntPtr.Zero where the process has none).
        /// </summary>
        public static IntPtr GetWindowHandle()
        {
            return BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.RvtUtils.MainWindowHandle;
        }
    }
}
