/*
 * Code-behind for a WPF user control that, once its XAML elements are built, starts with the task
 * radio button checked.
 */
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Views {
    /// <summary>
    /// TimeFilterControl.xaml 的交互逻辑
    /// </summary>
    public partial class TimeFilterControl : UserControl {
        public TimeFilterControl() {
            InitializeComponent();
            this.TaskRadioButton.IsChecked = true;
        }
    }
}
