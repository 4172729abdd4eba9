namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// 文件扩展名称和描述
    /// </summary>
    public class FileExtension
    {
        /// <summary>
        /// 构建扩展名称和描述；没有给出描述时以扩展名称作描述
        /// </summary>
        public FileExtension(string extensionName, string extensionDescription = null)
        {
            ExtensionName = extensionName;
            ExtensionDescription = extensionDescription ?? extensionName;
        }

        /// <summary>
        /// 扩展名称（含点，如 .rvt）
        /// </summary>
        public string ExtensionName { get; private set; }

        /// <summary>
        /// 扩展描述
        /// </summary>
        public string ExtensionDescription { get; private set; }
    }
}
