/*
 * Holds process-wide static paths and logging settings, resolved from the folder of the executing
 * assembly, plus a default logger that is created on first use and that callers may replace.
 */
using System.IO;
using System.Reflection;
using BriraLin.Framework.Logger;

namespace BriraLin.Framework
{
  public class FrameworkSetting
  {
    public static readonly string ExeFolder = Path.GetDirectoryName(
      Assembly.GetExecutingAssembly().Location);

    /// <summary>
    /// BinFolder is two directory levels above ExeFolder; Path.Combine leaves the "../../" segments
    /// in the string as they are.
    /// </summary>
    public static readonly string BinFolder =  Path.Combine(ExeFolder, "../../");

    private static ILogger _logger;

    static public ILogger Logger
    {
      get { return _logger ?? (_logger = new Logger.Logger("BriraLin")); }
      set { _logger = value; }
    }

    public static string LogConfigTagName = "BIMExceptionLogConfig";

    public static string LogConfigFileName = "BIMExceptionLogConfig.xml";

    public static string LogConfigPath = Path.Combine(FrameworkSetting.ExeFolder, LogConfigFileName);

    public static string LogEnvironmentVariable = "BIMEXCEPTIONLOG";

    public static string LogFolder = Path.Combine(BinFolder, "bimLogs");
  }
}
