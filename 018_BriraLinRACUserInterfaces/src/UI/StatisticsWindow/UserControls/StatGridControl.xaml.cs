using System.Windows.Controls;
using BriraLin.RAC.Core.RevitStat;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls
{
    /// <summary>
    /// One kind of statistics of the calculated components, as a grid.
    /// </summary>
    public partial class StatGridControl : UserControl
    {
        public StatGridControl(StatisticsHelper statisticsHelper, StatRevitInstanceType statType)
        {
            InitializeComponent();
            StatType = statType;
            statGrid.ItemsSource = statisticsHelper.GetStatItems(statType);
        }

        public StatRevitInstanceType StatType { get; private set; }
    }
}
