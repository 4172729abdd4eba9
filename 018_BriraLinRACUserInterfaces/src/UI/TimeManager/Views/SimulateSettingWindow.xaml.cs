using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using System.ComponentModel.Composition;
using System;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Views {
    /// <summary>
    /// SimulateSettingWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SimulateSettingWindow : BimWindowBase {
        [Import]
        public SimulateSettingWindowViewModel SettingWindowViewModel { get; set; }

        public SimulateSettingWindow() {
            InitializeComponent();
        }

        private void TimeSpanTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            int filter_num;
            // Text that does not parse as an Int32 (empty, partial or non-numeric) is ignored, so
            // the view model keeps its last values.
            if (!Int32.TryParse(this.TimeSpanTextBox.Text, out filter_num))
                return;

            this.SettingWindowViewModel.TimeSpan = filter_num;
            // Rounds AnimationFrame up to a whole multiple of the step counted in whole days, with
            // integer division throughout; e.g. 172800 s is 2 days, so AnimationFrame 7 gives ceil(3.5)
            // = 4, times 2 = 8. A step below one whole day has no such multiple and leaves it as it is.
            if (filter_num / 60/60/24 != 0)
                this.SettingWindowViewModel.AnimationFrame = Convert.ToInt32(Math.Ceiling((double)SettingWindowViewModel.AnimationFrame / Convert.ToDouble(filter_num / 60/60/24)) * (filter_num / 60/60/24));
            this.TimeSpanTextBox.Text = this.SettingWindowViewModel.TimeSpan.ToString();

            // Mirrors the recomputed frame count into its text box.
            this.AnimationFrameTextBox.Text = this.SettingWindowViewModel.AnimationFrame.ToString();
        }

        private void AnimationFrameTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
        }
    }

}
