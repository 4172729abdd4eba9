/*
 * Code-behind for a settings user control that makes a left press on a data grid row select that
 * row at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators
{
    /// <summary>
    /// DianCengSettingsView.xaml 的交互逻辑
    /// </summary>
    public partial class DianCengSettingsView : UserControl
    {
        public DianCengSettingsView()
        {
            InitializeComponent();
        }
        #region 事件

        private void DataGridRow_PreviewMouseLeftButtonDown(object sender,MouseButtonEventArgs e)
        {
            // The sender must be a DataGridRow; any other sender leaves row null and the next line
            // throws.
            var row = sender as DataGridRow;
            row.IsSelected = true;

            // Handling the tunnelling preview also stops the bubbling press, so the grid's own
            // click selection and cell handling do not run.
            e.Handled = true;
        }

        #endregion
    }
}
