using PreEmptive.Attributes;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 项目基本信息值
    /// </summary>
    [DotfuscatorDoNotRename]
    public class ProjectInfoValue
    {
        /// <summary>
        /// 唯一编号
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Code { get; set; }
        /// <summary> 
        /// 值
        /// </summary>
        [DotfuscatorDoNotRename]
        public string Text { get; set; }
    }
}
