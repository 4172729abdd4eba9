namespace Common.FrameworkExtension.ExceptionExtensions
{
    /// <summary>
    /// How a screen reports a handled exception: Operate says whether to show ShowContent.
    /// </summary>
    internal class ExceptionHandleResult
    {
        public ExceptionHandleResult(MessageboxOperate operate, string showContent)
        {
            Operate = operate;
            ShowContent = showContent;
        }

        public MessageboxOperate Operate { get; private set; }

        public string ShowContent { get; private set; }
    }
}
