/*
 * Drives the work-content statistics panel for the active Revit model. It reads element data from
 * the document into a DataTable, turns it into DeWorkData rows through StatisticsCalculation, and
 * publishes them to the view through DeWorkDatas, WorkItemDatasInDeWork and DeWorkData.
 * Statistics() builds a fresh StatisticsManager from the currently selected DeWorkData. Until it
 * has run, StatisticsParts and UpdateDeViewModel do nothing, while ViewLastResult and the
 * group-row commands dereference the manager directly. The calculation rule comes from
 * StatisticsData: DX "All" means no rule; otherwise AreaType "S" or "A" picks structural or
 * architectural area rules.
 */
#region Namespaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.Logging;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Runtime.Execution;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Services;
using BriraLin.RAC.Modeling.Core.AvailableValue;
using BriraLin.RAC.Modeling.Core.Revit;
using BriraLin.RAC.Modeling.Core.Revit.Model;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Views;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Windows;
using BriraLin.RAC.UserInterfaces.Windows.ModelTree;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using DataRow = System.Data.DataRow;

using View = Autodesk.Revit.DB.View;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    /// <summary>
    /// Exported to MEF as NonShared, so each import gets its own view model, with its own manager
    /// and selection, and runs the temp-directory cleanup in the constructor again.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DeWorkViewModel : NotificationObject
    {
        #region 属性

        // 构件或者类型映射的数量
        private Dictionary<object, int> numDictionary;

        public ObservableCollection<DeWorkData> DeWorkDatas { get; set; }

        private DeWorkData _deWorkData;

        /// <summary>
        /// The current work row. Its DepartMentID, UDWData, GongXuID and ID are the keys passed to
        /// every StatisticsManager and StatisticsCalculation call below, so it must be non-null
        /// before Statistics, StatisticsParts, UpdateDeViewModel or ViewLastResult runs.
        /// </summary>
        public DeWorkData DeWorkData
        {
            get { return _deWorkData; }
            set
            {
                _deWorkData = value;
                RaisePropertyChanged("DeWorkData");
            }
        }

        /// <summary>
        /// Selects the first row, or null when the list is empty; DeWorkDatas itself must not be
        /// null, because FirstOrDefault throws on a null source.
        /// </summary>
        private void SureDeWorkData()
        {
            DeWorkData = DeWorkDatas.FirstOrDefault();
        }

        private ListCollectionView _workItemDatasInDeWork;

        /// <summary>
        /// Only stores the view; the public setter adds the change notification.
        /// </summary>
        private void SetWorkItemDatasInDeWork(ListCollectionView value)
        {
            this._workItemDatasInDeWork = value;
        }

        /// <summary>
        /// 主界面档期的工作内容
        /// </summary>
        public ListCollectionView WorkItemDatasInDeWork
        {
            get { return _workItemDatasInDeWork; }
            set
            {
                SetWorkItemDatasInDeWork(value);
                RaisePropertyChanged("WorkItemDatasInDeWork");
            }
        }

        private RealWorkItemData _selectedWorkItemData;

        /// <summary>
        /// 选中的工作项
        /// </summary>
        public RealWorkItemData SelectedWorkItemData
        {
            get { return _selectedWorkItemData; }
            set
            {
                _selectedWorkItemData = value;
                RaisePropertyChanged("SelectedWorkItemData");
            }
        }

        private int _detailsCount = 0;

        /// <summary>
        /// 详细工程量数量
        /// </summary>
        public int DetailsCount
        {
            get { return _detailsCount; }
            set
            {
                _detailsCount = value;
                RaisePropertyChanged("DetailsCount");
            }
        }

        /// <summary>
        /// Assigned only inside Statistics(), which disposes the previous instance first; it is
        /// null until then, which is what the null checks in StatisticsParts and UpdateDeViewModel
        /// test.
        /// </summary>
        private StatisticsManager _statisticsManager;

        /// <summary>
        /// 工程量统计管理类
        /// </summary>
        public StatisticsManager StatisticsManager
        {
            get { return _statisticsManager; }
        }

        /// <summary>
        /// Obtained once in the constructor from MethodItemSummaryManager and handed to each new
        /// StatisticsManager.
        /// </summary>
        private IMethodItemSummary _methodItemSummary;

        /// <summary>
        /// 工作内容管理类
        /// </summary>
        public IMethodItemSummary MethodItemSummary
        {
            get { return _methodItemSummary; }
        }

        /// <summary>
        /// Source of the active document and file path; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private IRevitModelManager _revitModelManager;

        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
        }

        /// <summary>
        ///归并组行命令
        /// </summary>
        public ICommand CollaspeGroupRowCommand { get; private set; }

        /// <summary>
        /// 展开组行命令
        /// </summary>
        public ICommand ExpandGroupRowCommand { get; private set; }

        /// <summary>
        /// 滴的控件
        /// </summary>
        public DingDeControl DingDeControl { get; set; }

        #endregion

        #region 公共方法

        /// <summary>
        /// Bound through CollaspeGroupRowCommand. StatisticsManager is used without a null check,
        /// so the command needs Statistics() to have run first.
        /// </summary>
        private void CollaspeGroupRowMethod()
        {
            StatisticsManager.CollaspeGroupRow();
        }

        /// <summary>
        /// Same precondition as the collapse command: StatisticsManager must already exist.
        /// </summary>
        private void ExpandGroupRowMethod()
        {
            StatisticsManager.ExpandGroupRow();
        }

        /// <summary>
        /// 开始统计
        /// </summary>
        public void Statistics()
        {
            // The rebuild is passed as a lambda to ExecutionManager, together with the
            // architectural-area statistics action name and command descriptor, instead of running
            // inline.
            ExecutionManager.InvokeViaExtensionService(GlobalConfiguration.Action_ExtensionArchitecturalArea_Statistics.ToString(), () =>
                {
                    ObservableCollection<DeWorkData> data = null;

                    _revitModelManager.GetCategory();
                    var doc = _revitModelManager.ActiveDocument as Document;
                    var repo = new UserRepository(doc);
                    // The alias assigned for the active file's path is wrapped, with the model
                    // structure, into the RevitModel that the new manager works on.
                    var alias = repo.AssignModelAlias(_revitModelManager.ActiveFile.Path);
                    RevitModel rvtModel = new RevitModel(new RevitModelStructure(doc), new RevitModelAlias(alias, doc));

                    // The old manager is disposed before being replaced, so each run works on a
                    // manager built for the current DeWorkData's department, UDW and process IDs.
                    if (this.StatisticsManager != null)
                    {
                        this.StatisticsManager.Dispose();
                    }

                    this._statisticsManager = new StatisticsManager(_methodItemSummary, _revitModelManager, rvtModel, DeWorkData.DepartMentID, DeWorkData.UDWData.ID, DeWorkData.GongXuID);

                    // With no selected model instances the method stops here. The new manager
                    // stays in place, but DeWorkDatas, the view, the encoding and DeWorkData keep
                    // their old values.
                    if (this.StatisticsManager.SelectedModelsInstance == null || this.StatisticsManager.SelectedModelsInstance.Count <= 0)
                    {
                        return;
                    }
                    #region 加载数据
                    // Reads all Revit data for the configured models into one DataTable, using the
                    // property infos and mapping tables held by the new manager.
                    var builder = new Modeling.Core.Revit.Model.HostItemDescriptionBuilder(
                                        this.StatisticsManager.StatsData.ActiveDocument,
                                        this.StatisticsManager.StatsData.AllConfigurationModelsPropertyInfos,
                                        this.StatisticsManager.StatsData.MethodItemsAvailableValueMappingTables,
                                        this.StatisticsManager.StatsData.StructureColumnMappingModelCategoryData);
                    DataTable dataTable = builder.GetAllRevitData();

                    // With DX equal to "All" no calculation rule is passed. If DX is not "All" and
                    // AreaType is neither "S" nor "A", data stays null and the grid is given an empty source.
                    if (this.StatisticsManager.StatisticsData.DX == "All")
                    {
                        // The predicate keeps only items whose MethodNum does not start with 'g'.
                        // It reads the first character, so every MethodNum that reaches it needs
                        // at least one character.
                        data = StatisticsCalculation.PrepareDatasOfDataTable(dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, null, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    }
                    else if (this.StatisticsManager.StatisticsData.AreaType == "S")
                    {
                        CalculationRules rule = new StructAreaCalculationRules();
                        data = StatisticsCalculation.PrepareDatasOfDataTable(dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, rule, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    }
                    else if (this.StatisticsManager.StatisticsData.AreaType == "A")
                    {
                        CalculationRules rule = new ArchAreaCalculationRules();
                        data = StatisticsCalculation.PrepareDatasOfDataTable(dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, rule, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    }

                    #endregion

                    // The old list is replaced outright with the newly prepared one, not merged
                    // with it.
                    DeWorkDatas = data;
                    WorkItemDatasInDeWork = new ListCollectionView(data);
                    // The encoding is taken from DeWorkData before the reselection below, so it
                    // still reflects the row the statistics were run for.
                    DingDeControl.BaseWork.setEncodeByWorkData(DeWorkData);

                    // Example: with three rows, row 0 is collapsed, row 1 expanded, and row 2
                    // keeps the ExpandOrNot value it came with; with a single row only row 0 is
                    // changed.
                    if (DeWorkDatas != null)
                    {
                        if (DeWorkDatas.Count > 0)
                        {
                            DeWorkDatas[0].ExpandOrNot = false;
                        }
                        if (DeWorkDatas.Count > 1)
                        {
                            DeWorkDatas[1].ExpandOrNot = true;
                        }
                        // From here on DeWorkData is the first row of the new list, so the next
                        // call uses that row's IDs.
                        DeWorkData = DeWorkDatas.FirstOrDefault();
                    }
                    // DeWorkDatas is an auto-property without notification, so this explicit raise
                    // is what tells bindings that the list reference changed.
                    RaisePropertyChanged("DeWorkDatas");
                }, IocRegistry.GetCommandDescriptor(IocRegistry.GetExtensionCommandIDString(
                IocRegistry.Command_ExtensionArchitecturalAreaStatistics))
            );
        }

        /// <summary>
        /// 统计选择Parts的构件
        /// </summary>
        /// <param name="Modelinstances"></param>
        public void StatisticsParts(List<ModelInstance> Modelinstances)
        {
            // Runs directly, not through ExecutionManager, and only once Statistics() has created
            // a manager.
            if (this.StatisticsManager != null)
            {
                // Called before the builder below is given the manager's StatisticsMethodItems and
                // StatisticsDataTable.
                this.StatisticsManager.RefillListDataOfStatisticsDataGrid();

                var builder = new Modeling.Core.Revit.Model.HostItemDescriptionBuilder(
                        this.StatisticsManager.StatsData.ActiveDocument,
                        this.StatisticsManager.StatsData.AllConfigurationModelsPropertyInfos,
                        this.StatisticsManager.StatsData.MethodItemsAvailableValueMappingTables,
                        this.StatisticsManager.StatsData.StructureColumnMappingModelCategoryData,
                        this.StatisticsManager.StatisticsMethodItems,
                        this.StatisticsManager.StatisticsDataTable,
                        this.StatisticsManager.StatisticsData.RediscoveredKeys);

                // Reads with GetLocalRevitData, where Statistics uses GetAllRevitData. The result
                // is combined with the current DeWorkDatas by CalculationDataOfDataTable rather
                // than built from scratch.
                DataTable dataTable = builder.GetLocalRevitData();
                // The current list is the base for recalculation. The empty ObservableCollection
                // on the next line is only an initial value that each matching branch overwrites.
                ICollection<DeWorkData> ICdata = DeWorkDatas;
                ICollection<DeWorkData> ICdataNew = new ObservableCollection<DeWorkData>();

                if (this.StatisticsManager.StatisticsData.DX == "All")
                {
                    ICdataNew = StatisticsCalculation.CalculationDataOfDataTable(ICdata, dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, null, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    // The cast assumes CalculationDataOfDataTable returns an ObservableCollection.
                    // If no branch runs, the list stays as it was, but the encoding below is
                    // still refreshed from the current DeWorkData.
                    DeWorkDatas = (ObservableCollection<DeWorkData>)ICdataNew;
                    WorkItemDatasInDeWork = new ListCollectionView(DeWorkDatas);
                    DeWorkData = DeWorkDatas.FirstOrDefault();
                }
                else if (this.StatisticsManager.StatisticsData.AreaType == "S")
                {
                    CalculationRules rule = new StructAreaCalculationRules();
                    ICdataNew = StatisticsCalculation.CalculationDataOfDataTable(ICdata, dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, rule, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    DeWorkDatas = (ObservableCollection<DeWorkData>)ICdataNew;
                    WorkItemDatasInDeWork = new ListCollectionView(DeWorkDatas);
                    DeWorkData = DeWorkDatas.FirstOrDefault();
                }
                else if (this.StatisticsManager.StatisticsData.AreaType == "A")
                {
                    CalculationRules rule = new ArchAreaCalculationRules();
                    ICdataNew = StatisticsCalculation.CalculationDataOfDataTable(ICdata, dataTable, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, rule, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                    DeWorkDatas = (ObservableCollection<DeWorkData>)ICdataNew;
                    WorkItemDatasInDeWork = new ListCollectionView(DeWorkDatas);
                    DeWorkData = DeWorkDatas.FirstOrDefault();
                }
                // Runs on every call, even when no rule branch matched, and needs
                // DingDeControl to be set.
                DingDeControl.BaseWork.setEncodeByWorkData(DeWorkData);
            }
        }

        /// <summary>
        /// 查看上次统计结果
        /// </summary>
        public void ViewLastResult()
        {
            // The document and alias are read here, outside the ExecutionManager call, and the
            // lambda captures the document.
            this.RevitModelManager.GetCategory();
            var doc = this.RevitModelManager.ActiveDocument as Document;
            var repo = new UserRepository(doc);
            var alias = repo.AssignModelAlias(this.RevitModelManager.ActiveFile.Path);

            ExecutionManager.InvokeViaExtensionService(GlobalConfiguration.Action_ExtensionArchitecturalArea_Statistics.ToString(), () =>
            {
                // Uses the freshly read document but the manager's StatsData for everything else,
                // so StatisticsManager must already exist; there is no null check on this path.
                var builder = new Modeling.Core.Revit.Model.HostItemDescriptionBuilder(doc,
                this.StatisticsManager.StatsData.AllConfigurationModelsPropertyInfos,
                this.StatisticsManager.StatsData.MethodItemsAvailableValueMappingTables,
                this.StatisticsManager.StatsData.StructureColumnMappingModelCategoryData);

                DataTable dt = builder.GetAllRevitData();
                // Always passes no calculation rule, whatever DX and AreaType are. The result goes
                // only to the dialog, and DeWorkDatas and DeWorkData are left unchanged.
                var data = StatisticsCalculation.PrepareDatasOfDataTable(dt, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, null, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                ViewGridWindow vgw = new ViewGridWindow(data);
                // ShowDialog blocks until the window is closed, so the ExecutionManager call
                // returns only after that.
                vgw.ShowDialog();
            },
                        IocRegistry.GetCommandDescriptor(IocRegistry.GetExtensionCommandIDString(
                        IocRegistry.Command_ExtensionArchitecturalAreaStatistics))
                    );
        }

        /// <summary>
        /// 更新查询面板
        /// </summary>
        public void UpdateDeViewModel()
        {
            if (this.StatisticsManager != null)
            {
                // Called before the builder receives the manager's method items and data table, in
                // the same order as StatisticsParts.
                this.StatisticsManager.RefillListDataOfStatisticsDataGrid();

                var builder = new Modeling.Core.Revit.Model.HostItemDescriptionBuilder(
                        this.StatisticsManager.StatsData.ActiveDocument,
                        this.StatisticsManager.StatsData.AllConfigurationModelsPropertyInfos,
                        this.StatisticsManager.StatsData.MethodItemsAvailableValueMappingTables,
                        this.StatisticsManager.StatsData.StructureColumnMappingModelCategoryData,
                        this.StatisticsManager.StatisticsMethodItems,
                        this.StatisticsManager.StatisticsDataTable,
                        this.StatisticsManager.StatisticsData.RediscoveredKeys);

                // The table comes from GetRevitMethodItemDataInDataTable, a third builder method
                // besides GetAllRevitData and GetLocalRevitData.
                DataTable dt = builder.GetRevitMethodItemDataInDataTable();

                ICollection<DeWorkData> ICdata = DeWorkDatas;
                ICollection<DeWorkData> ICdataNew = new ObservableCollection<DeWorkData>();
                // Choosing the rule up front lets a single CalculationDataOfDataTable call serve
                // every case.
                CalculationRules r = null;

                // Like the other rule paths, this one also handles AreaType "A" with architectural
                // rules. If no branch matches, r stays null, which is the same as the "All" case.
                if (this.StatisticsManager.StatisticsData.DX == "All")
                {
                    // DX is tested before AreaType, so DX "All" together with AreaType "S" still
                    // ends with no rule.
                    r = null;
                }
                else if (this.StatisticsManager.StatisticsData.AreaType == "A")
                {
                    r = new ArchAreaCalculationRules();
                }
                else if (this.StatisticsManager.StatisticsData.AreaType == "S")
                {
                    r = new StructAreaCalculationRules();
                }

                // Like StatisticsParts, this recalculates on top of the existing DeWorkDatas
                // instead of replacing them from the table alone.
                ICdataNew = StatisticsCalculation.CalculationDataOfDataTable(ICdata, dt, DeWorkData.DepartMentID, DeWorkData.UDWData, DeWorkData.GongXuID, DeWorkData.ID, r, item => item.MethodNum[0] != 'g', this.StatisticsManager.StatisticsData.RediscoveredKeys);
                DeWorkDatas = (ObservableCollection<DeWorkData>)ICdataNew;
                WorkItemDatasInDeWork = new ListCollectionView(DeWorkDatas);
                // The expand-state rule that follows matches Statistics: row 0 is collapsed, row 1
                // expanded, and any later rows are untouched.
                DeWorkData = DeWorkDatas.FirstOrDefault();

                if (DeWorkDatas != null && DeWorkDatas.Count > 0)
                {
                    DeWorkDatas[0].ExpandOrNot = false;

                    if (DeWorkDatas.Count > 1)
                    {
                        DeWorkDatas[1].ExpandOrNot = true;
                    }
                }
                // Here the encoding is set after DeWorkData has been reset, so it follows the
                // first row of the new list, whereas Statistics sets it before reselecting.
                // DingDeControl must be set.
                DingDeControl.BaseWork.setEncodeByWorkData(DeWorkData);
            }
        }

        #endregion

        /// <summary>
        /// Created only at the end of the constructor, so it stays null whenever the project
        /// directory path is empty.
        /// </summary>
        private IExcelSourceViewer _deWorkExcelSourceViewer;

        public IExcelSourceViewer DeWorkExcelSourceViewer
        {
            get { return _deWorkExcelSourceViewer; }
            private set { this._deWorkExcelSourceViewer = value; }
        }

        /// <summary>
        /// Wires up the managers and the commands first, then prepares the project's statistics
        /// temp directory.
        /// </summary>
        public DeWorkViewModel()
        {
            this._revitModelManager = RevitRepository.RevitModelManager();
            this._methodItemSummary = MethodItemSummaryManager.GetInstance(_revitModelManager);
            CollaspeGroupRowCommand = new DelegateCommand(CollaspeGroupRowMethod);
            ExpandGroupRowCommand = new DelegateCommand(ExpandGroupRowMethod);

            #region 创建统计相关目录

            // Derived from the active file's path, so ActiveFile must be available when the view
            // model is created.
            string projectDirPath = StatisticsConfigurationReader.GetProjectDirPath(_revitModelManager.ActiveFile.Path);
            this.numDictionary = new Dictionary<object, int>();

            // Without a project directory the constructor stops after creating numDictionary. No
            // temp directory is touched and DeWorkExcelSourceViewer stays null.
            if (string.IsNullOrEmpty(projectDirPath))
            {
                return;
            }

            string tempDir = StatisticsConfigurationReader.GetProjectTempDirPath(projectDirPath);

            // Created on first use, so the enumeration below always has an existing directory to
            // read.
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }

            // Each subdirectory of the temp directory is deleted recursively on every
            // construction, while files directly in it are left. A failing delete, such as for a
            // locked folder, is swallowed, so the remaining folders are still tried.
            foreach (var dir in Directory.GetDirectories(tempDir))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch
                {
                }
            }

            // Receives this view model, and is created only after the temp directory has been
            // prepared.
            _deWorkExcelSourceViewer = new ExcelSourceViewer(this);

            #endregion
        }
    }
}
