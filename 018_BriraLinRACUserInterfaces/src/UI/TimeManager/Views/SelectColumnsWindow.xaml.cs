using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Views {
    /// <summary>
    /// SelectColumnsWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(SelectColumnsWindow))]
    public partial class SelectColumnsWindow : BimWindowBase {
        /// <summary>
        /// MEF fills this after the constructor returns, so it is still null inside the
        /// constructor; it is the window's DataContext.
        /// </summary>
        [Import]
        public SelectColumnsWindowViewModel SelectColumnsWindowViewModel
        {
            get { return DataContext as SelectColumnsWindowViewModel; }
            set { DataContext = value; }
        }
        public SelectColumnsWindow() {
            InitializeComponent();
        }
    }
}
