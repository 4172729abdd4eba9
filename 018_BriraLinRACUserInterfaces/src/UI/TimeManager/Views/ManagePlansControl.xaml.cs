/*
 * Code-behind for a WPF user control that shows a C1 chart. A mouse-wheel event over the chart
 * sets its 3D view back to zero rotation about both the X and Y axes.
 */
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using C1.WPF.C1Chart;
using System.Windows.Input;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Views {
    /// <summary>
    /// ManagePlansControl.xaml 的交互逻辑
    /// </summary>
    public partial class ManagePlansControl : UserControl {
        public ManagePlansControl() {
            // InitializeComponent builds the elements declared in the XAML, so Chart can only be
            // used after this call.
            InitializeComponent();
        }

        private void Chart_MouseWheel(object sender, MouseWheelEventArgs e) {
            // Only the rotation changes here; e.Handled is not set, so the wheel event keeps
            // routing.
            this.Chart.View3D.RotationY = 0;
            this.Chart.View3D.RotationX = 0;
        }

        private void ResetChartRotation() {
            this.Chart.View3D.RotationY = 0;
            this.Chart.View3D.RotationX = 0;
        }

        private void Chart_MouseButton(object sender, MouseButtonEventArgs e) {
        }

        private void Control_Loaded(object sender, System.Windows.RoutedEventArgs e) {
        }

        private void DataSheetButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        }

        private void SetColumnsButton_Click(object sender, System.Windows.RoutedEventArgs e) {
        }
    }
}
