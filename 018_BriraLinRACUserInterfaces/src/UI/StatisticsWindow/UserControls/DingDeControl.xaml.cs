using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls
{
    /// <summary>
    /// 定额工程量: the quota items of the calculated components' methods, summed per item.
    /// </summary>
    public partial class DingDeControl : UserControl
    {
        public DingDeControl()
        {
            InitializeComponent();
        }

        public DingDeControl(IStatisticsMain statisticsMain)
            : this()
        {
            DataContext = statisticsMain;
        }
    }
}
