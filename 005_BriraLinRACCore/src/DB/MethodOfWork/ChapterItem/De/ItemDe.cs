namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De
{
    /// <summary>
    /// 定额子目: a quota item of the quota chapters.
    /// </summary>
    public class ItemDe : ItemBase
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        public override Enum.Mode Mode { get { return Enum.Mode.De; } }
    }
}
