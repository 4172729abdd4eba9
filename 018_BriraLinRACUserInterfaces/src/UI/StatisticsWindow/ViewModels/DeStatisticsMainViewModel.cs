/*
 * Drives a statistics window. Part statistics run either on the calling thread behind a progress
 * window or as a task queued to the calling thread's context. The same class handles the window's
 * import, export, filter and report commands. The statistics entry points wrap a DeWorkBook around
 * the selected instances and call Starting at once. They defer Completing, UpdateAction and the
 * caller's callback into one closure, and DeWorkViewModel.SelectedWayOption decides how that
 * closure runs. Report commands build a DeStatisticsReport over ResultViewModel and log failures
 * with ErrorHandler.AppendError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Common.Helpers.Mefs;
using BriraLin.RAC.Common.Helpers.Modes;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Constants;
using BriraLin.RAC.Core.DB.DataContext;
using BriraLin.RAC.Core.DB.Enums;
using BriraLin.RAC.ExtensionService.Core.Extension;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.UI.Controls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Views;
using BriraLin.RAC.Utility;
using Microsoft.Win32;
using Stimulsoft.Report;
using ErrorHandler = BriraLin.RAC.Helpers.ErrorHandler;
using Task = System.Threading.Tasks.Task;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    /// <summary>
    /// NonShared means MEF builds a new instance for every import or request instead of sharing
    /// one.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeStatisticsMainViewModel : StatisticsMainViewModel, IStatisticsMain
    {
        /// <summary>
        /// MEF sets this on composition; the statistics entry points read SelectedWayOption from
        /// it, so calling them before composition throws NullReferenceException.
        /// </summary>
        [Import]
        public DeWorkViewModel DeWorkViewModel { get; set; }

        public bool IsDeSelected { get; set; }

        public void StatisticsPartsWithCalculation(List<ModelInstance> selectedItems, Action c)
        {
            #region 工作方法

            var workBook = new DeWorkBook
            {
                CachedInstances = selectedItems
            };
            // Starting runs right away on the caller's thread. Completing runs later inside
            // workComplete on the same captured workBook, possibly after this method has returned.
            workBook.Starting();

            #endregion

            // Runs Completing, then UpdateAction, then the caller's callback, in that order; in
            // the deferred path all three are queued to the calling thread's context.
            Action workComplete = () =>
            {
                workBook.Completing();
                UpdateAction();
                c();
            };
            // The option string must match the UI option text exactly; only that value runs the
            // work on the calling thread behind a progress window, any other value queues it to
            // the calling thread's context as a task.
            if (DeWorkViewModel.SelectedWayOption == "国内模型计算")
            {
                // Despite its name, this runs the closure synchronously before this method
                // returns.
                this.StatisticsFilterWithoutCalculation(workComplete);
            }
            else
            {
                // This returns at once; the closure runs later, so the caller's callback c fires
                // after this method exits.
                this.StatisticsFilterWithCalculation(workComplete);
            }
        }

        public void StatisticsFilterWithCalculation(Action action)
        {
            // The task runs on the calling thread's synchronization context when one exists, and
            // a failure in the action is shown in an error box.
            var scheduler = System.Threading.SynchronizationContext.Current != null
                ? System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext()
                : System.Threading.Tasks.TaskScheduler.Default;
            // The Task is not returned, so callers cannot await it and learn the outcome only
            // through the action itself.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // This catches exceptions from Completing, UpdateAction or the callback alike,
                    // so a failure in one step skips the steps after it.
                    ErrorHandler.ShowErrorMessageBox(ex);
                }
            }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, scheduler);
        }

        public void StatisticsFilterWithoutCalculation(Action action)
        {
            try
            {
                // The window opens before the action; the finally block closes it even when
                // showing it or running the action throws.
                ProgressWindowShow(" 按选择条件统计...", true);

                action();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowErrorMessageBox(ex);
            }
            finally
            {
                ProgressWindowClose();
            }
        }

        /// <summary>
        /// Same flow as StatisticsPartsWithCalculation, with a separate DeWorkBook over the given
        /// instances.
        /// </summary>
        public void StatisticsTimePlanPartsWithCalculation(List<ModelInstance> selectedItems, Action c)
        {
            #region 工作方法

            var workBook = new DeWorkBook
            {
                CachedInstances = selectedItems
            };
            workBook.Starting();

            #endregion

            Action workComplete = () =>
            {
                workBook.Completing();
                UpdateAction();
                c();
            };
            if (DeWorkViewModel.SelectedWayOption == "国内模型计算")
            {
                this.StatisticsFilterWithoutCalculation(workComplete);
            }
            else
            {
                this.StatisticsFilterWithCalculation(workComplete);
            }
        }

        public void StatisticsPartsWithoutCalculation(List<ModelInstance> selectedItems, Action action)
        {
            ProgressWindowShow("正在选择构件范围...", true);
            // Loading starts through StartNew without an explicit scheduler, so it uses whichever
            // scheduler is current. From the UI thread that is normally the thread pool.
            var t = Task.Factory.StartNew(() => { ResultViewModel.LoadModelInstances(selectedItems); });
            // With no continuation options, this runs even if loading threw.
            // FromCurrentSynchronizationContext sends CalcStatistics back to the caller's context
            // and throws if the caller has none.
            t.ContinueWith(r =>
            {
                ResultViewModel.CalcStatistics(true, false, action);
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        public void ViewLastResult(Action action)
        {
            // The progress window opens here but is not closed in this method; the rest is left to
            // ResultViewModel.ViewLastResult and the action.
            ProgressWindowShow("读取最后一次统计结果...", true);
            ResultViewModel.ViewLastResult(action);
        }

        protected override void ExportCommandExecute()
        {
            var selectedItems = Projects.Where(o => o.IsSelected).ToList();
            // A stored item whose model type is Dwg makes this command do nothing. Otherwise at
            // least one selected project is needed before the dialog opens.
            if (_itemViewModel != null && _itemViewModel.Instance.ModelType == ModelTypeEnum.Dwg)
            {
            }
            //不保存ItemViewModel存储模型信息的情况，针对模型导入功能
            else if (selectedItems.Count > 0)
            {
                var view = new ExportDwgView();
                var model = Projects.FirstOrDefault();
                var bim = MefLoader.GetService<IBimServices>();
                using (
                    var local = new BIM360DBModel(bim.ConnectionString,
                        bim.EntityConnectionStr == null ? null : bim.EntityConnectionStr.EntityConnectionString))
                {
                    // Setting Owner ties the modal dialog to the main window; the completion
                    // message appears only when ShowDialog returns true.
                    view.Owner = Mode<AppMode>.WpfApp.MainWindow;
                    var t = view.ShowDialog();
                    if (t == true)
                    {
                        MessageBox.Show("模型导入完成，请查看模型文件夹！");
                    }
                }
            }
        }

        protected override void ImportCommandExecute()
        {
            if (Model != null)
            {
                // Only runs when a model is loaded; the new view model gets this window's Projects
                // and the shared static StatisticModelType before calculating.
                var importModelViewModel = new ImportModelViewModel(MainWindow, Model.Instance)
                {
                    Projects = Projects,
                    ModelType = StatisticsMainViewModel.StatisticModelType
                };
                importModelViewModel.CalcStatistics();
            }
        }

        protected override void StatisticsFilterCommandExecute()
        {
            StatisticsFilterViewModel filterViewModel;
            // Nothing happens when StatisticsFilter is null.
            if (StatisticsFilter != null)
            {
                filterViewModel = new StatisticsFilterViewModel(MainWindow);
                filterViewModel.ApplyFilter();
            }
        }

        protected override void ReportCommandExecute()
        {
            try
            {
                var statisticsReport = new DeStatisticsReport();
                var saveFileDialog = new SaveFileDialog
                {
                    FileName = "构件属性",
                    DefaultExt = ".mrt",
                    Filter = "报表文件(.mrt)|*.mrt"
                };
                // Nothing is written unless the user confirms a file name. The helper must load
                // that file before DeRenderReport reads StimulsoftReportHelper.Report.
                if (saveFileDialog.ShowDialog() == true)
                {
                    StimulsoftReportHelper.ReportFile(saveFileDialog.FileName);
                    statisticsReport.DeRenderReport(StimulsoftReportHelper.Report, ResultViewModel, false, true, false);
                    MessageBox.Show("保存成功!");
                }
            }
            catch (Exception e)
            {
                // Only the exception message is recorded, with no stack trace, and the user sees
                // no success box.
                ErrorHandler.AppendError(e.Message);
            }
        }

        protected override void ReportSummaryToExcelCommandExecute()
        {
            try
            {
                var statisticsReport = new DeStatisticsReport();
                // The three Excel commands differ only in the last two flags: summary passes
                // true,false, detail passes false,true, and all passes true,true.
                statisticsReport.DeRenderExcelReport(ResultViewModel, false, true, false);
            }
            catch (Exception e)
            {
                ErrorHandler.AppendError(e.Message);
            }
        }

        protected override void ReportDetailToExcelCommadExecute()
        {
            try
            {
                var statisticsReport = new DeStatisticsReport();
                // Detail export: the last flag alone is set.
                statisticsReport.DeRenderExcelReport(ResultViewModel, false, false, true);
            }
            catch (Exception e)
            {
                ErrorHandler.AppendError(e.Message);
            }
        }

        protected override void ReportAllToExcelCommandExecute()
        {
            try
            {
                var statisticsReport = new DeStatisticsReport();
                // Both the summary and the detail flags are set, so this export covers both.
                statisticsReport.DeRenderExcelReport(ResultViewModel, false, true, true);
            }
            catch (Exception e)
            {
                ErrorHandler.AppendError(e.Message);
            }
        }
    }
}
