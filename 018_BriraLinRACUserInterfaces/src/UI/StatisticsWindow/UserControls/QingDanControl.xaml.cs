using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls
{
    /// <summary>
    /// 清单工程量: the bill items of the calculated components (grid_View), each bill item followed by
    /// its quota items (grid_mutual), and the statistics grids of the components' quantities.
    /// </summary>
    public partial class QingDanControl : UserControl
    {
        private readonly IStatisticsMain statisticsMain;

        public QingDanControl()
        {
            InitializeComponent();
        }

        public QingDanControl(IStatisticsMain statisticsMain)
            : this()
        {
            this.statisticsMain = statisticsMain;
            DataContext = statisticsMain;
        }

        /// <summary>
        /// The statistics of the window this tab is in (the view model it is given, or the one it
        /// inherits as DataContext).
        /// </summary>
        public StatisticsHelper StatisticsInstance
        {
            get
            {
                var main = statisticsMain ?? DataContext as IStatisticsMain;
                return main == null ? null : main.StatisticsHelper;
            }
        }
    }
}
