namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    /// Fixed texts of the rule screens' file dialogs.
    /// </summary>
    internal static class CommonMessage
    {
        /// <summary>
        /// An Excel file filter: {0} and {1} are the extension.
        /// </summary>
        public const string ExportFilter = "Excel文件(*{0})|*{1}";
    }
}
