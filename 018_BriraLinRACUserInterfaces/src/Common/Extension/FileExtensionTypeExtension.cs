namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// Open/save dialog filters of the project's file kinds.
    /// </summary>
    public static class FileExtensionTypeExtension
    {
        /// <summary>
        /// The kind's dialog filter: its description and its extension, as "Excel文件|*.xls".
        /// </summary>
        public static string GetFileExtensionSource(FileExtensionType type)
        {
            return ExtensionManager.GetExtensionDescription(type) + "|*" + ExtensionManager.GetExtensionName(type);
        }
    }
}
