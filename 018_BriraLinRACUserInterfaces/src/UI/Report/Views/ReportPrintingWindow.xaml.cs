/*
 * Code-behind for a report printing window that MEF creates anew for each import and binds to an
 * imported ReportPrintingViewModel, passing tree-node clicks and preview completion on to it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Report.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Views {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ReportPrintingWindow : BimWindowBase {
        #region View模型 import属性

        /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public ReportPrintingViewModel ViewModel
        {
            // Returns null when DataContext holds anything other than a ReportPrintingViewModel,
            // so the handlers below rely on the import having been set.
            get { return DataContext as ReportPrintingViewModel; }
            set { DataContext = value; }
        }

        #endregion

        public ReportPrintingWindow() {
            InitializeComponent();
        }

        //C1treeview node选择事件
        private void treeList_SelectionChanged(object sender, MouseButtonEventArgs e) {
            ViewModel.SelectReportCommand.Execute();
        }

        //报表查看器预览完成事件
        private void ReportViewer_PreviewFinished(object sender, RoutedEventArgs e) {
            ViewModel.PreviewFinish();
        }
    }
}
