namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De
{
    /// <summary>
    /// 定额章节
    /// </summary>
    public class ChapterDe : ChapterBase
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        public override Enum.Mode Mode { get { return Enum.Mode.De; } }
    }
}
