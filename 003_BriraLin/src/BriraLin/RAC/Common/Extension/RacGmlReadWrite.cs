namespace BriraLin.RAC.Common.Extension
{
    /// <summary>
    /// RAC的GML文件读写（扩展管理器只取其文件扩展名）
    /// </summary>
    public static class RacGmlReadWrite
    {
        /// <summary>
        /// 获取GML文件的扩展名
        /// </summary>
        public static string GetFileExtension()
        {
            return ".gml";
        }
    }
}
