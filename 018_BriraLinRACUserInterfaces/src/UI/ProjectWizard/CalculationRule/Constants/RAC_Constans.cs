namespace BriraLin.RAC.UserInterfaces.Constants
{
    /// <summary>
    /// The rule screens' fixed texts.
    /// </summary>
    public static class RAC_Constans
    {
        /// <summary>
        /// The open dialog's filter of output settings files.
        /// </summary>
        public const string OutputJsonOpenWin = "输出设置文件(*.json)|*.json";
    }
}
