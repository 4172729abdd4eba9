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
        /// <summary>
        /// The project attribute the value is of.
        /// </summary>
        public ProjectInfoItem ProjectInfoItem { get; set; }
        /// <summary>
        /// The value's row in the project file (0 before it is stored), and what saving must do with it.
        /// </summary>
        public int ProjInfoValueId { get; set; }
        public Enum.DBUpdateState OpState { get; set; }
    }
}
