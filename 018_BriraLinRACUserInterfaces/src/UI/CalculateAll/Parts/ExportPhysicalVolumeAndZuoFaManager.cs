using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.Logic;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Message;

namespace BriraLin.RAC.UserInterfaces.UI.ZaoJiaDlg.Views.GclZaojiaDialogManager
{
    /// <summary>
    /// The calculate-all dialog's export of quantities and methods (物理量和做法) to the cost program.
    /// </summary>
    public static class ExportPhysicalVolumeAndZuoFaManager
    {
        /// <summary>
        /// Another product's statistics by building; this product's statistics (RunCalculate,
        /// RunLevelStatistics) have no building level, so there is nothing more to count.
        /// </summary>
        public static void DoStatistics(IStatisticsFilterManager filterManager)
        {
        }

        /// <summary>
        /// Hands the document to the cost program by hand, with or without fees (the mode); says so
        /// when the cost program can't be started.
        /// </summary>
        public static void DoManual(ZuofaMode mode)
        {
            if (!new GclZaojiaManager().TransmitDocument())
            {
                MessageBoxEx.Show("造价程序未能启动，无法导出工程量");
            }
        }
    }
}
