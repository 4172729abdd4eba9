using BriraLin.Log;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// Writes method log entries to the add-in's log.
    /// </summary>
    public static class LogExtend
    {
        public static void Info(string title, LogInfo info)
        {
            LogUtil.Info(title + info.Content + info.CustomerContent);
        }
    }
}
