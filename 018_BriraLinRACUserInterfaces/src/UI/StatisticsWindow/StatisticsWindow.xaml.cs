using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    /// <summary>
    /// StatisticsWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StatisticsWindow : BimWindowBase
    {
        [Import]
        public StatisticsViewModel ViewModel { get; set; }

        public StatisticsWindow()
        {
            InitializeComponent();
        }

        private void StatisticsWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void StatisticsWindow_OnUnloaded(object sender, RoutedEventArgs e)
        {
#if FOREIGN
            Application.Current.Shutdown();
#endif
        }
    }
}
