namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd
{
    /// <summary>
    /// 特征变量
    /// </summary>
    public class FeatureVariable
    {
        /// <summary>
        /// 清单子目Id
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 在特征中的编码
        /// </summary>
        public string Variable { get; set; }
    }
}
