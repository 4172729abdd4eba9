/*
 * Loads the window's markup, then binds it to a new OfflineViewModel that the ViewModel property
 * exposes.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// OfflineWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OfflineWindow : BimWindowBase
    {
        internal ViewModels.OfflineViewModel ViewModel
        {
            // The as-cast yields null when DataContext holds any other type.
            get { return DataContext as ViewModels.OfflineViewModel; }
            set { DataContext = value; }
        }

        public OfflineWindow()
        {
            InitializeComponent();
            ViewModel = new ViewModels.OfflineViewModel();
        }
    }
}
