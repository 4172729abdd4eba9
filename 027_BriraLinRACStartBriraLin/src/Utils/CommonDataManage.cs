namespace BriraLin.RAC.StartBriraLin.Utils
{
    /// <summary>
    /// 启动程序共用的提示文字
    /// </summary>
    public static class CommonDataManage
    {
        /// <summary>
        /// Stands in the file-name slot for an argument whose extension is neither .rvt nor .bimc;
        /// the angle brackets keep it from ever equalling a real path.
        /// </summary>
        public const string m_strNOEXT = "<NOEXT>";

        /// <summary>
        /// 参数错误的提示
        /// </summary>
        public const string m_strPARAMERR = "参数错误：只能打开Revit模型文件（.rvt）或BriraLin本地文件（.bimc）。";

        /// <summary>
        /// 提示框标题
        /// </summary>
        public const string m_strTIP = "提示";

        /// <summary>
        /// 版本配置无效时闪屏上显示的提示
        /// </summary>
        public const string m_strNOVERCONFIG = "没有找到有效的版本配置文件（Version.config），请重新安装本软件。";
    }
}
