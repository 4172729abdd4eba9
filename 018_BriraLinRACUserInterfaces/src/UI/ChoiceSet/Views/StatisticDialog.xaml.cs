using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// Whether the choice-set pane lists only the components of a set that changed.
    /// </summary>
    public partial class StatisticDialog : Window
    {
        public StatisticDialog(bool isStatistic)
        {
            InitializeComponent();
            StatisticBox.IsChecked = isStatistic;
            IsStatistic = isStatistic;
        }

        public bool IsStatistic { get; private set; }

        private void Confirm_OnClick(object sender, RoutedEventArgs e)
        {
            IsStatistic = StatisticBox.IsChecked == true;
            Close();
        }
    }
}
