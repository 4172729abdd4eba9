namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// A method log entry: its text, what it is about, and the codes it lists (CustomerContent).
    /// </summary>
    public class LogInfo
    {
        public LogInfo(string content, LogCategory category, EnumLogInfoType type)
        {
            Content = content;
            Category = category;
            Type = type;
        }

        public string Content { get; private set; }

        public LogCategory Category { get; private set; }

        public EnumLogInfoType Type { get; private set; }

        public string CustomerContent { get; set; }
    }
}
