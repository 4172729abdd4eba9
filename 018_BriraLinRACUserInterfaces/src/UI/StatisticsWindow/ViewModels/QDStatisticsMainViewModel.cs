/*
 * Drives the quantity statistics window by sending statistics, import, export and report commands
 * to the imported QdWorkViewModel and to Revit helper classes, then refreshing which components
 * are enabled after each run. CalculationStatus is the shared state: 0 blocks every report, 1
 * marks a running calculation and 2 marks a finished one. The filter command clears the earlier
 * graphics and runs Compute. It then updates the enabled state from
 * RevitViewControlCore.QdPartInstanceInfos and raises a completion notification. Excel report
 * commands check CalculationStatus and, after a warning, rerun the filter command before exporting
 * when the status is not 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BriraLin.RAC.UserInterfaces.Common;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using BriraLin.RAC.Core.Constants;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Document.UserManagement.Extensions;
using BriraLin.RAC.Core.DB.MetaDataBase.Extensions;
using BriraLin.RAC.Core.DB.Component.Extensions;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.Common.Extensions;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Compute.Exchanges;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.GlobalServices;
using BriraLin.RAC.ExtensionService.Contracts.Common;
using BriraLin.RAC.Core.DB.Document.UserManagement.Instances;
using BriraLin.RAC.UserInterfaces.Common.FileConf;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    /// <summary>
    /// 工程量统计总界面ViewModel
    /// </summary>
    [Export()]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdStatisticsMainViewModel : StatisticsMainViewModel, IStatisticsMain
    {
        /// <summary>
        /// 工程量导出的ViewModel
        /// </summary>
        [Import]
        public QdWorkViewModel QdWorkViewModel { get; set; }

        public bool IsQdSelected { get; set; }

        /// <summary>
        /// 以过滤结果,计算每个按钮是否可用
        /// </summary>
        /// <param name="workComplete">后续操作</param>
        public void StatisticsFilterWithCalculation(Action workComplete)
        {
            // workComplete is not called here; it runs only from inside the collection callback in
            // UpdateComponentEnableAndRedraw.
            UpdateComponentEnableAndRedraw(workComplete);
        }

        public void StatisticsPartsWithCalculation(List<ModelInstance> parts, Action           workComplete)
        {
            // The enabled state is computed from exactly the given parts, and workComplete is then
            // called synchronously, before this method returns.
            this.UpdateComponentEnable(parts);
            workComplete();
        }

        public void StatisticsFilterWithoutCalculation(Action workComplete) {
            // An empty list recomputes the enabled state as if no part had been selected.
            UpdateComponentEnable(new List<ModelInstance>());
            workComplete();
        }

        /// <summary>
        /// 更新各个组件的可用状态和图形显示
        /// </summary>
        /// <param name="workComplete"> 后续操作</param>
        void UpdateComponentEnableAndRedraw(Action workComplete)
        {
            // An empty list is passed in, and the parts collected from the available statistics
            // source drive the enable update in the callback.
            BriraLin.RAC.UserInterfaces.Common.Extensions.CollectionViewSourceExtensions.CollectSelectedModelInstance(
                RevitUIState.AvaliableStatisticsSource, new List<ModelInstance>(), (parts) =>
                    {
                        // The caller's follow-up runs after UpdateEnableComplete, so it sees the
                        // state after that completion step.
                        UpdateComponentEnable(parts);
                        UpdateEnableComplete();
                        workComplete();             
                    });
        }

        public void StatisticsTimePlanPartsWithCalculation(List<ModelInstance> parts,  Action workComplete)
        {
            // Has no logic of its own and behaves exactly like StatisticsPartsWithCalculation.
            StatisticsPartsWithCalculation(parts, workComplete);
        }

        public void StatisticsPartsWithoutCalculation(List<ModelInstance> parts, Action workComplete)
        {
            // The parts argument is not passed on; an empty list is used, so the result matches
            // StatisticsFilterWithoutCalculation.
            this.StatisticsPartsWithCalculation(new List<ModelInstance>(), workComplete);
        }

        public void ViewLastResult(Action workComplete)
        {
            // Showing the previous result is left entirely to QdWorkViewModel, including when
            // workComplete runs.
            QdWorkViewModel.ViewLastResult(workComplete);
        }
       
        #region View列表命令的功能

        /// <summary>
        /// 导出结果文件
        /// </summary>
        protected override void ExportCommandExecute()
        {
            QdWorkViewModel.Export();
        }
 
        /// <summary>
        /// 导入
        /// </summary>
        protected override void ImportCommandExecute()
        {
            this.QdWorkViewModel.Import();
        }

        #endregion

        #region 计算命令的响应功能

        /// <summary>
        /// The earlier graphics are cleared before the status check, so they are removed even when
        /// the calculation is skipped.
        /// </summary>
        protected override void StatisticsFilterCommandExecute()
        {
            //消除之前的图形
            RevitViewControlCore.CancelSQDRelatedFilterex();

            Action workComplete = () =>
            {
                QdWorkViewModel.Compute(() =>
                {
                    // StatisticsPartsWithCalculation calls its callback synchronously, so the
                    // property notification and the part-information refresh run before the cache
                    // update and before the status is set to 2 below.
                    StatisticsPartsWithCalculation(RevitViewControlCore.QdPartInstanceInfos, () => 
                    {
                        RaisePropertyChanged("IsSQDStatisticsCompleted");
                        UpdateInformationForPartAsync();
                    });
                    base.cachePartsWhichChangedAndDeleted(); //更新缓存         
                    CalculationStatus = 2; //修改计算状态-已完成
                });

            };

            // Status becomes 1 when CheckPartValueChange returns false or either document check
            // returns true, and 2 otherwise. Both branches call workComplete, and its Compute
            // callback sets the status to 2 in every case.
            if (!base.CheckPartValueChange() || RevitOriginalAPIMethod.CheckUserDocChange() || RevitOriginalAPIMethod.CheckEngineDocChange())
            {
                this.CalculationStatus = 1; //正在计算
                workComplete();
            }
            else
            {
                this.CalculationStatus = 2; //跳过计算阶段
                workComplete();
            }
        }

        #endregion

        #region 报表命令的响应功能

        protected override void ReportCommandExecute()
        {
            // Status 0 means no statistics run has been started, so an alert is shown and nothing
            // is exported.
            if (this.CalculationStatus == 0)
            {
                this.AlertNoStatisticsResult();
                return;
            }
          
            // Unlike the Excel exports, this report skips the synchronisation warning, so status 1
            // is accepted as it is.
            RevitExportHelper.ExportReport();
        }

        protected override void ReportSummaryToExcelCommandExecute()
        {
            if (this.CalculationStatus == 0)
            {
                this.AlertNoStatisticsResult();
                return;
            }
            Action workComplete = () =>
            {
                RevitExportHelper.ExportReportSummaryToExcel();
            };

            // Status 0 has already returned, so only 1 reaches the warning. Its callback reruns
            // the filter command and then exports.
            if (this.CalculationStatus != 2)
            {
                this.WarningCalculationResultNotSynchronize(() =>
                {
                    this.StatisticsFilterCommandExecute();
                    // The export starts as soon as StatisticsFilterCommandExecute returns, not
                    // from inside the Compute callback.
                    workComplete();
                });
            }
            else
            {
                workComplete();
            }                              
        }

        protected override void ReportDetailToExcelCommadExecute()
        {
            if (this.CalculationStatus == 0)
            {
                this.AlertNoStatisticsResult();
                return;
            }

            Action workComplete = () =>
            {
                RevitExportHelper.ExportReportDetailToExcel();
            };

            if (this.CalculationStatus != 2)
            {
                // Same rule as the summary export: any status other than 2 triggers the warning, a
                // rerun and then the export.
                this.WarningCalculationResultNotSynchronize(() =>
                {
                    this.StatisticsFilterCommandExecute();
                    workComplete();
                });
            }
            else
            {
                workComplete();
            }

        }


        protected override void ReportAllToExcelCommandExecute()
        {
            if (this.CalculationStatus == 0)
            {
                this.AlertNoStatisticsResult();
                return;
            }

            Action workComplete = () =>
                {
                    RevitExportHelper.ExportReportAllToExcel();

                };

            if (this.CalculationStatus != 2)
            {
                // Same flow as the other Excel exports; status 2 exports at once without
                // recalculating.
                this.WarningCalculationResultNotSynchronize(() =>
                {
                    this.StatisticsFilterCommandExecute();
                    workComplete();
                });
            }
            else
            {
                workComplete();
            }           

        }             


        #endregion
    }
}
