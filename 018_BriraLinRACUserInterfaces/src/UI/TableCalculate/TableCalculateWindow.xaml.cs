/*
 * Hosts the table calculation view, with its view model imported through MEF and kept as the
 * DataContext. Closing the window either only hides it when the view model relies on it, or asks
 * for confirmation and then publishes a sequence of TableCalculateHandleEvent messages through the
 * Prism event aggregator: method view closed, hide parameter window, and finally a close notice
 * saying whether a result exists. When no result exists, the current task is cancelled and the
 * calculation ended before that final notice. The parameter input button hides or announces the
 * close of this view, then opens the parameter dialog modally.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate
{
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
    using BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business;
    using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels;
    using Microsoft.Practices.Prism.Events;
    using System.Windows;
    using System.Windows.Input;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Windows.Controls;

    /// <summary>
    /// 表格计算窗口
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class TableCalculateWindow : BimWindowBase
    {
        /// <summary>
        /// 初始化表格计算窗口.
        /// </summary>
        public TableCalculateWindow()
        {
            InitializeComponent();
        }
    
        /// <summary>
        /// 窗口加载事件响应方法.
        /// </summary>
        private void Window_Load()
        {
            propertyButton.IsChecked = true;
        }

        /// <summary>
        /// 表格计算视图模型.
        /// </summary>
        [Import]
        public TableCalculateViewModel TableCalculateViewModel
        {
            // Returns null when DataContext holds any other type, so every member below that reads
            // TableCalculateViewModel needs the import to have run first.
            get { return DataContext as TableCalculateViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// 窗口关闭前事件响应方法.
        /// </summary>
        /// <param name="e">事件参数.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult result = MessageBoxResult.No;
            // In this mode the window is kept alive for reuse: the close is cancelled and no
            // events are published.
            if (TableCalculateViewModel.IsRelyOnCurrentWindow)
            {
                this.Hide();
                e.Cancel = true;
                return;
            }
            else
            {
                // When not connected, the close proceeds without any published events and without
                // calling base.OnClosing.
                if (!TableCalculateViewModel.IsConnected)
                {
                    return;
                }
                // With no result set, result stays No and the close is cancelled below, so later
                // code only runs when TableResultSest is not null.
                if (TableCalculateViewModel.TableResultSest != null)
                {
                    result = MessageBox.Show(@"是否退出表格计算进度?", @"Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question,
                                             MessageBoxResult.No);
                }
                if (result == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            var tableCalculateHandle = new TableCalculateHandle() { EventType = TableCalculateHandle.CalculateMethodWindowEnum.MethodViewClosed };
            // Subscribers are told in order: method view closed, then parameter window hidden,
            // then the final close notice.
            TableCalculateViewModel.EventAggregator.GetEvent<TableCalculateHandleEvent>().Publish(tableCalculateHandle);

            var tableCalculateComplete = false;
            var tableCalculateWork = new TableCalculateHandle() { EventType = TableCalculateHandle.CalculateMethodWindowEnum.HideParemeterWindow };
            TableCalculateViewModel.EventAggregator.GetEvent<TableCalculateHandleEvent>().Publish(tableCalculateWork);

            // A null Result means the calculation is still unfinished, so the running task is
            // cancelled and the service told to end the model.
            if (TableCalculateViewModel.TableResultSest.Result != null)
            {
                tableCalculateComplete = true;
            }
            else
            {
                TableCalculateViewModel.Warehouse.CurrentTask.Cancell();
                TableCalculateViewModel.TableCalculateService.EndCalculateModel();
                TableCalculateViewModel.IsCompleted = true;
            }

            // The busy indicator is stopped before the final close notice is published.
            Busy.StopWaiting();
            // TableCalculateComplete carries whether a result existed, letting subscribers tell a
            // finished calculation from an abandoned one.
            var tableCalculateHandle2 = new TableCalculateHandle() { CloseType = TableCalculateHandle.CloseTypeEnum.TableCalculateViewClosed, TableCalculateComplete = tableCalculateComplete };
            TableCalculateViewModel.EventAggregator.GetEvent<TableCalculateHandleEvent>().Publish(tableCalculateHandle2);

            base.OnClosing(e);
        }

        private void BtnParameterInputClick(object sender, MouseButtonEventArgs e)
        {
            // When this window is relied on, it is not hidden here; instead a close notice with
            // TableCalculateComplete false is published.
            if (TableCalculateViewModel.IsRelyOnCurrentWindow)
            {
                var tableCalculateHandle = new TableCalculateHandle() { CloseType = TableCalculateHandle.CloseTypeEnum.TableCalculateViewClosed, TableCalculateComplete = false };
                TableCalculateViewModel.EventAggregator.GetEvent<TableCalculateHandleEvent>().Publish(tableCalculateHandle);
            }
            else
            {
                this.Hide();
            }
            TableCalculateViewModel.WindowStatus = WindowStatusEnum.OpenParameterWindow;
            TableCalculateViewModel.ParameterControl.IsShow = true;
            // Copies the current selection flags into the parameter control so the dialog opens in
            // the same mode.
            TableCalculateViewModel.ParameterControl.IsBaseUseParameterInput = TableCalculateViewModel.IsBaseUseParameterInput;
            TableCalculateViewModel.ParameterControl.IsSelectComponents = TableCalculateViewModel.IsSelectComponents;
            TableCalculateViewModel.ParameterControl.TableParameterInputControl.ShowInTaskbar = false;
            TableCalculateViewModel.ParameterControl.TableParameterInputControl.ParameterInputTitleLabel.Focus();
            // ShowDialog blocks until the parameter dialog closes.
            TableCalculateViewModel.ParameterControl.ShowDialog();
        }
    }
}
