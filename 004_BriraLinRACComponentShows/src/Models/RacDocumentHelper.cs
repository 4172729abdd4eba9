namespace BriraLin.RAC.Modeling.Core.Helpers
{
    /// <summary>
    /// 当前建模文档的设置。
    /// </summary>
    public sealed class RacDocumentHelper
    {
        private static readonly RacDocumentHelper instance = new RacDocumentHelper();

        private RacDocumentHelper()
        {
            CurrentRacModel = new RacModel();
        }

        public static RacDocumentHelper Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 当前的建模设置。
        /// </summary>
        public RacModel CurrentRacModel { get; set; }
    }

    /// <summary>
    /// 建模设置。
    /// </summary>
    public class RacModel
    {
        /// <summary>
        /// 装修按实际标高布置（true）；false 或未设定时装修线画在 Z = 0 的平面上。
        /// </summary>
        public bool? DistributeModel { get; set; }
    }
}
