/*
 * Code-behind for a template editor. Moving the grid selection while the grid has focus opens the
 * new cell for editing. When the name box loses focus, the view model checks the name. If the name
 * is invalid, a one-shot 100 ms timer starts; when it fires, the timer is discarded and, on the UI
 * thread, the caret moves to the end of the name and column 1 of the selected row opens for
 * editing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;
using C1.WPF.FlexGrid;
using System.Timers;
using System.Windows.Threading;
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls
{
    /// <summary>
    /// DeMethodTemplateControl.xaml 的交互逻辑
    /// </summary>
    public partial class DeMethodTemplateControl : UserControl
    {
        public DeMethodTemplateControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当flexgrid的单元格选择置改变方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            var flexGrid = sender as C1.WPF.FlexGrid.C1FlexGrid;
            // The IsFocused check means selection set by code or binding while focus is elsewhere
            // opens no editor.
            if (flexGrid != null && flexGrid.IsFocused)
            {
                flexGrid.StartEditing(false, e.Row, e.Column);
            }
        }

        TextBox _deNameTextBox = null;
        /// <summary>
        /// textbox失去焦点，验证模板名称的合法性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The text box is kept in a field so the delayed timer callback can reach it later.
            _deNameTextBox = sender as TextBox;
            if (_deNameTextBox == null)
                return;

           var vm = this.DataContext as DeTemplateControlViewModel;
           if (vm != null)
           {
               if (!vm.CheckTemplateName())
               {
                   SafeSetFocus();
               }
           }
        }

        Timer _timer;

        /// <summary>
        /// 删除timer
        /// </summary>
        private void DeleteTimer()
        {
            _timer.Stop();
            _timer.Close();
            _timer = null;
        }
        /// <summary>
        /// 创建定时器
        /// </summary>
        private void SafeSetFocus()
        {
            // If the timer already exists, Stop then Start restarts the 100 ms count, so two
            // failed checks in quick succession produce one callback, and the Elapsed handler is
            // attached only once.
            if (_timer == null)
            {
                _timer = new Timer(100) { AutoReset = false };
                _timer.Elapsed += new ElapsedEventHandler(_SetFocus);
            }
            else
                _timer.Stop();

            //启动计时器
            _timer.Start();
        }

        /// <summary>
        /// timer回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _SetFocus(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the timer is released here and all UI work
            // goes through the Dispatcher. Setting _timer to null lets the next SafeSetFocus
            // create a fresh timer.
            DeleteTimer();

            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
               {
                   _deNameTextBox.SelectionStart = _deNameTextBox.Text.Length;
                   // 编辑选中的单元格
                   templateFlexGrid.StartEditing(true, templateFlexGrid.SelectedIndex, 1);
               }
                                                       ));
        }
    }
}
