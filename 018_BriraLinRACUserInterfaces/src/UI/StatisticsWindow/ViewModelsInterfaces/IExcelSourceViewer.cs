namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces
{
    /// <summary>
    /// Each method writes a different result set: summary, detail, or both in one table.
    /// </summary>
    public interface IExcelSourceViewer
    {
        /// <summary>
        /// 打开汇总表依据文件
        /// </summary>
        void WriteSummaryViewModelDatas();

        /// <summary>
        /// 打开详细表依据文件
        /// </summary>
        void WriteDetailViewModelDatas();

        /// <summary>
        /// 打开二合一结果表
        /// </summary>
        void WriteAllViewModelDatas();
    }
}
