/*
 * Shows a report window for an automatic-method run, with a new instance for each import; the
 * injected view model becomes the data context. The host must call Initialize after import, which
 * passes the Revit application on to the view model. Closing the window notifies the view model.
 * Double-clicking a failed row hands that row's Guid to the view model from a background task.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels;
using System.Threading.Tasks;
using C1.WPF.FlexGrid;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// AutoMethodReportView.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class AutoMethodReportView : BimWindowBase
    {
        private UIApplication UiApp;
        [Import]
        public AutoMethodReportViewModel ViewModel
        {
            get { return DataContext as AutoMethodReportViewModel; }
            set { DataContext = value; }
        }

        public AutoMethodReportView()
        {
            InitializeComponent();
        }

        public void Initialize(UIApplication uiapp)
        {
            UiApp = uiapp;
            ViewModel.Initialize(uiapp);
        }

        protected override void OnClosed(EventArgs e)
        {
            ViewModel.FormClosing();
        }

        #region FailedInstanceGrid

        private void FailedInstanceGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (FailedInstanceGrid.Selection != null)
            {
                FailedInstanceGrid.ScrollIntoView(FailedInstanceGrid.Selection.BottomRow, 0);
                // Only the bottom row of the selection is used, and its data item is expected to
                // be a DataRowView.
                var dataRow = FailedInstanceGrid.Rows[FailedInstanceGrid.Selection.BottomRow].DataItem as DataRowView;
                var task = Task.Factory.StartNew(() =>
                {
                    // The Guid is read from the row's second column inside the task, which runs
                    // after the handler has already returned.
                    var id = (Guid)dataRow.Row.ItemArray[1];
                    ViewModel.FailedInstanceDoubleClicked(true, id);
                });
            }
        }

        #endregion
    }
}
