using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 模型路径工具类
    /// </summary>
    public interface IModelPathUtils
    {
        /// <summary>
        /// 将指定模型路径的对象表示形式转换为用户可见的模型路径
        /// </summary>
        /// <param name="modelPath">为转换指定的模型路径</param>
        /// <returns>返回由指定模型路径的给定对象表示形式表示的用户可见模型路径。如果该方法无法转换，则返回不带</returns>
        /// <remarks>请注意，用户可见的标识可能取决于平台和设置，例如，Unix中的模型路径将表示为J: ... model . rvt，但如果启用了unc，则可能表示为\\Server\...\Shared\ \model . rv，请参阅注释中的实例</remarks>
        string ConvertModelPathToUserVisiblePath(IModelPath modelPath);

        /// <summary>
        /// 将给定模型的用户可见路径转换为模型路径的对象表示形式
        /// </summary>
        /// <param name="modelPath">系统中给定模型的用户可见标识</param>
        /// <returns>返回给定模型的用户可见路径的指定IModelPath表示形式。如果这种转换不能完成，则不返回任何值。</returns>
        /// <remarks>请注意，用户可见的标识可能取决于平台和系统，如果启用了UNC并且存在服务器前缀，那么在任何情况下都应该是这样</remarks>
        IModelPath ConvertUserVisiblePathToModelPath(string modelPath);

        /// <summary>
        /// 是否是有效的完整的服务器路径
        /// </summary>
        /// <param name="modelPath">Unix模型路径将表示为J: ... model . rvt，但如果启用了unc，则可能表示为\\Server\... \Shared \ model . Rv，参见说明中的实例</param>
        /// <returns>如果指定的字符串表示到RVT文件的有效用户可见路径，则返回真；否则返回假。</returns>
        bool IsValidUserVisibleFullServerPath(string modelPath);
    }
}
