using System;
using BriraLin.Log;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodCommon
{
    /// <summary>
    /// Writes the rule screens' errors to the add-in's log.
    /// </summary>
    public static class LoggerService
    {
        public static void Error(Exception ex, string message)
        {
            LogUtil.Info(message + ": " + ex);
        }
    }
}
