namespace Common.FrameworkExtension.ExceptionExtensions
{
    /// <summary>
    /// What a screen does with a handled exception's message.
    /// </summary>
    internal enum MessageboxOperate
    {
        /// <summary>
        /// Shows it in a message box.
        /// </summary>
        ShowDialog
    }
}
