/*
 * Runs the dialog where the user picks process groups, floors and component types, then starts a
 * quantity calculation, an export or a data transfer for the budget program on the Revit model.
 * The managers arrive through the MEF importing constructor. GroupManager is the one object behind
 * both CalculateFilterManager and StatisticsFilterManager. Each selection command changes the
 * checked state of the bound view models, passes the unchecked or three-selected items to one of
 * those filter views, and then calls ApplyFilter, which does nothing until IsLoaded is true. The
 * confirm command reads four option flags and chooses a path; most paths build a list of StepInfo
 * steps and hand it to ShowProcess.
 */
namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels
{
    #region 引用
    using Autodesk.Revit.UI;
    using BriraLin.Framework;
    using BriraLin.Framework.Logging;
    using BriraLin.GclZaojiaAPI.DB.Enum;
    using BriraLin.RAC.Core.Calculate.CalculateEngine;
    using BriraLin.RAC.Core.Calculate.Geometry;
    using BriraLin.RAC.Core.Common;
    using BriraLin.RAC.Core.Common.Component.Config;
    using BriraLin.RAC.Core.Common.Component.Transmit;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.Core.FilterManager;
    using BriraLin.RAC.Core.Core.Model;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Enum;
    using BriraLin.RAC.Core.Message;
    using BriraLin.RAC.Core.Message.Client;
    using BriraLin.RAC.Modeling.Core;
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
    using BriraLin.RAC.UserInterfaces.UI.FilterViewModels;
    using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
    using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
    using BriraLin.RAC.UserInterfaces.UI.ZaoJiaDlg;
    using BriraLin.RAC.UserInterfaces.UI.ZaoJiaDlg.Views.GclZaojiaDialogManager;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Autodesk.Revit.DB;
    using View = Autodesk.Revit.DB.View;
    using Visibility = System.Windows.Visibility;
    using Stimulsoft.Report;
    using BriraLin.GclZaojiaAPI;
    using System.Collections;
    using BriraLin.RAC.Core.Common.Utils;
    using System.Windows.Threading;
    using System.Threading;
    #endregion

    /// <summary>
    /// 分析
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CalculateAllViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region 字段

        /// <summary>
        /// Set only through the GroupManager property. Cast through `as` to the two filter-manager
        /// interfaces below, so that property decides which filter objects the commands write to.
        /// </summary>
        IComponentGroupManager _GroupManager;
        ICalculationManager _CalculationManager;
        /// <summary>
        /// Used on the export path of the confirm command, where RunCalculate and
        /// RunLevelStatistics are called on it in that order.
        /// </summary>
        StatisticsManager _StatisicsManager;
        IGeometryManager _GeometryManager;
        /// <summary>
        /// Supplies the TimeFilterManager that GetFilteredComponents uses when TimeIsExpanded is
        /// true.
        /// </summary>
        TimeFilterViewModel _TimeFilterViewModel; 
        UIApplication _uIApplication;
        /// <summary>
        /// Backs the IsLoaded check in ApplyFilter. While it is false, selection commands still
        /// change the view models but nothing reaches CalculationManager.
        /// </summary>
        bool _IsLoaded;

        IRevitModelManager _RevitModeManager;
        /// <summary>
        /// Three-valued dialog outcome. The cancel command sets it to false; null means no outcome
        /// has been set yet.
        /// </summary>
        bool? _dialogResult;

        /// <summary>
        /// 清除
        /// </summary>
        bool _clearHistoryData;
        /// <summary>
        /// When true, the confirm command skips the export branches and goes straight to the step
        /// pipeline.
        /// </summary>
        bool _statisticsAfterAnalysis;
        bool _timeIsExpanded;//时间过滤是否开启
        string _timeExpanderToolTip;


        /// <summary>
        /// With the budget program installed and StatisticsAfterAnalysis off, this picks between
        /// building a step list (true) and a manual export chosen by GclOutputMode (false).
        /// </summary>
        bool _GclZaoJiaAfterAnalysis;
        /// <summary>
        /// Output mode index. ControlType(int) turns it into a ZuofaMode: 0 gives FileMode, 1 gives
        /// LogicMentMode and any other value gives NoTouch. InitComponentTree and the manual export
        /// switch also branch on the raw 0 and 1.
        /// </summary>
        int _GclOutputMode;
        /// <summary>
        /// While true, the GclZaoJiaAfterAnalysis setter ignores every write, which freezes that
        /// option at its current value.
        /// </summary>
        bool _GclZaoJiaAfterAnalysisEnable;
        /// <summary>
        /// When set together with GclZaoJiaAfterAnalysis, the confirm command goes down the export
        /// path that writes a workload file and then returns. It also decides
        /// ClearIntersectVisibility and the fixed pre-selection in InitComponentTree.
        /// </summary>
        bool _ExportPhysicalVolumeAndZuoFa;



        /// <summary>
        /// Floor rows bound to the floor list. Their Selected and ThreeSelected flags feed
        /// ApplyFloorFilter.
        /// </summary>
        IList<FloorGroupViewModel> _floorList;
        IList<GroupViewModel> _GroupList;
        ObservableCollection<ComponentGroupViewModel> _componentTreeList;

        /// <summary>
        /// Maps each component type to its model instances, the same shape that SelectedComponents
        /// returns and that the calculation calls take.
        /// </summary>
        IDictionary<ComponentType, IList<ModelInstance>> _selectedComponents;

        #endregion

        #region 构造函数
        /// <summary>
        /// MEF calls this constructor with the four managers. Because the class is marked
        /// NonShared, each import gets its own view model with its own commands and its own event
        /// subscription.
        /// </summary>
        [ImportingConstructor]
        public CalculateAllViewModel(IComponentGroupManager groupManager, ICalculationManager calculationManager,
                                                IGeometryManager geometryManager, StatisticsManager statisticsManager)
        {
            this.GroupManager = groupManager;
            this.CalculationManager = calculationManager;
            this.GeometryManager = geometryManager;
            this.StatisicsManager = statisticsManager;

            #region Command

            //选中所有构件分组
            this.GroupSelectAll = new DelegateCommand(GroupSelectAllCommandExecute);
            //清空所有构件分组
            this.GroupClearAll = new DelegateCommand(GroupClearAllCommandExecute);
            //反向所有构件分组
            this.GroupReverseSelect = new DelegateCommand(GroupReverseSelectCommandExecute);


            this.FloorSelectAll = new DelegateCommand(FloorSelectAllCommandExecute);
            this.FloorClearAll = new DelegateCommand(FloorClearAllCommandExecute);
            this.FloorReverseSelect = new DelegateCommand(FloorReverseSelectCommandExecute);


            //全选构件分析
            this.ComponentSelectAll = new DelegateCommand(ComponentSelectAllCommandExecute);
            //清空构件分析
            this.ComponentClearAll = new DelegateCommand(ComponentClearAllCommandExecute);
            //反向构件分析
            this.ComponentReverseSelect = new DelegateCommand(ComponentReverseSelectCommandExecute);

            //图形检查
            this.GraphicCheck = new DelegateCommand(GraphicCheckCommandExecute);

            //选中图形
            this.SelectGraphic = new DelegateCommand(SelectGraphicCommandExecute);

            //确定
            this.SureButton = new DelegateCommand(SureButtonCommandExecute);
            this.CancelButton = new DelegateCommand(CancelButtonCommandExecute);

            //清除相交区域
            this.ClearIntersect = new DelegateCommand(ClearInstersectCommandExecute);

            #endregion

            //初始化dev高亮
            DevHighlight.Initialize(AppDomain.CurrentDomain.BaseDirectory + "RAC.Extension.Addin.dll");

            // Subscribes to a static event, so every instance that is constructed adds its own
            // handler. When it fires, the handler toggles the whole component tree and reapplies
            // the tree filter.
            CollapseState.OnStatisticsShowGridCheckedHandle += CollapseState_OnStatisticsShowGridCheckedHandle;

            //工序按时间过滤时，如果此属性为空则显示绿色（按时间过滤结果为空），否则显示白色（未进行时间过滤）
            //提高性能
            ModelInstanceHelper.IsTimeFilterEmpty = IsTimeFilterEmpty;
        }

        static CalculateAllViewModel()
        {

        }
        #endregion

        #region 属性
        #region 管理类属性

        /// <summary>
        /// 构件管理
        /// </summary>
        public IComponentGroupManager GroupManager
        {
            get
            {
                return this._GroupManager;
            }
            set
            {
                // Every setter in this class writes and notifies only when the new value differs
                // by reference or by value. Assigning the same manager again raises no
                // PropertyChanged.
                if (value != this._GroupManager)
                {
                    this._GroupManager = value;
                    this.RaisePropertyChanged(() => this.GroupManager);


                }

            }
        }

        /// <summary>
        /// 计算管理器
        /// </summary>
        public ICalculationManager CalculationManager
        {
            get
            {
                return this._CalculationManager;
            }
            set
            {
                if (value != this._CalculationManager)
                {
                    this._CalculationManager = value;
                    this.RaisePropertyChanged(() => this.CalculationManager);
                }
                
            }
        }


        /// <summary>
        /// 算量管理
        /// </summary>
        public StatisticsManager StatisicsManager
        {
            get
            {
                return this._StatisicsManager;
            }
            set
            {
                if (value != this._StatisicsManager)
                {
                    this._StatisicsManager = value;
                    this.RaisePropertyChanged(() => this.StatisicsManager);
                }
            }
        }




        /// <summary>
        /// 模型计算管理器
        /// </summary>
        public IGeometryManager GeometryManager
        {
            get
            {
                return this._GeometryManager;
            }
            set
            {
                if (value != this._GeometryManager)
                {
                    this._GeometryManager = value;
                    this.RaisePropertyChanged(() => this.GeometryManager);
                }
            }
        }


        /// <summary>
        /// 时间筛选
        /// </summary>
        public TimeFilterViewModel TimeFilterViewModel
        {
            get
            {
                return this._TimeFilterViewModel;
            }
            private set
            {
                if (value != this._TimeFilterViewModel)
                {
                    this._TimeFilterViewModel = value;
                    this.RaisePropertyChanged(() => this.TimeFilterViewModel);
                }
            }
        }


        /// <summary>
        /// 计算过滤管理
        /// </summary>
        public ICalculateFilterManager CalculateFilterManager
        {
            get
            {
                // A view of GroupManager through `as`. It is null when the manager does not
                // implement ICalculateFilterManager; ApplyGroupFilter calls into it without a
                // check.
                return this.GroupManager as ICalculateFilterManager;
            }
        }


        /// <summary>
        /// 计算过滤管理
        /// </summary>
        public IStatisticsFilterManager StatisticsFilterManager
        {
            get
            {
                // The same GroupManager object seen as IStatisticsFilterManager. The floor and
                // component-tree filters, GetFilteredComponents and the export path all go through
                // it.
                return this.GroupManager as IStatisticsFilterManager;
            }
        }
        /// <summary>
        /// 计算管理
        /// </summary>
        public IRevitModelManager RevitModelManager
        {
            // Read-only and returns the backing field as it stands; nothing in this class assigns
            // that field.
            get { return _RevitModeManager; }
        }
        /// <summary>
        /// 点确定
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                // Because of this guard, setting false while it is already false raises no
                // notification. A cancel that follows an earlier false therefore produces no
                // second PropertyChanged.
                if (value != _dialogResult)
                {
                    _dialogResult = value;
                    this.RaisePropertyChanged(() => this.DialogResult);
                }
            }
        }
        #endregion

        #region UI属性
        /// <summary>
        /// 清除历史数据
        /// </summary>
        public bool ClearHistoryData
        {
            get
            {
                return this._clearHistoryData;
            }
            // Stores the flag without raising PropertyChanged, so the binding only pushes values
            // into it and never reads changes made from code.
            set
            {
                if (value != this._clearHistoryData)
                {
                    this._clearHistoryData = value;
                }
            }
        }

        /// <summary>
        /// 显示算量
        /// </summary>
        public bool StatisticsAfterAnalysis
        {
            get
            {
                return this._statisticsAfterAnalysis;
            }
            set
            {
                if (value != this._statisticsAfterAnalysis)
                {
                    this._statisticsAfterAnalysis = value;
                   
                }
            }
        }


        /// <summary>
        /// 开启时间筛选
        /// </summary>
        public bool TimeIsExpanded
        {
            get
            {
                return this._timeIsExpanded;
            }
            // After the notification, the tooltip is changed to name the opposite action: "关闭"
            // while the time filter is expanded and "开启" while it is collapsed.
            set
            {
                if (value != this._timeIsExpanded)
                {
                    this._timeIsExpanded = value;
                    this.RaisePropertyChanged(() => this.TimeIsExpanded);

                    if (TimeIsExpanded)
                    {
                        this.TimeExpanderToolTip = "关闭";
                    }
                    else
                    {
                        this.TimeExpanderToolTip = "开启";
                    }
                }
            }
        }


        public string TimeExpanderToolTip
        {
            get
            {
                return this._timeExpanderToolTip;
            }
            set
            {
                if (value != this._timeExpanderToolTip)
                {
                    this._timeExpanderToolTip = value;
                    this.RaisePropertyChanged(() => this.TimeExpanderToolTip);
                }
            }
        }

        /// <summary>
        /// Recomputed by calling IsInstalled on every read, with no change notification. Hidden,
        /// not Collapsed, keeps the layout space when the budget program is absent. The confirm
        /// command compares this value with Visible to choose its branch.
        /// </summary>
        public Visibility ZaoJiaIsInstalled 
        {
            get 
            {
                if (IsInstalled())
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 算预算后生成预算表
        /// </summary>
        public bool GclZaoJiaAfterAnalysis
        {
            get
            {
                return this._GclZaoJiaAfterAnalysis;
            }
            set
            {
                // This check runs before the equality check, so while GclZaoJiaAfterAnalysisEnable
                // is true any assignment, even one equal to the current value, leaves the option
                // unchanged.
                if (this.GclZaoJiaAfterAnalysisEnable)
                {
                    return;
                }
                if (value != this._GclZaoJiaAfterAnalysis)
                {
                    this._GclZaoJiaAfterAnalysis = value;

                    // Only switching the option on does extra work. InitComponentTree runs first
                    // so the tree pre-selection matches the new option and GclOutputMode, and only
                    // then are the group and floor lists checked.
                    if (this.GclZaoJiaAfterAnalysis)
                    {

                        //刷新筛选树数据
                        this.InitComponentTree();

                        // If no group is Selected or ThreeSelected, executing GroupSelectAll
                        // selects every group. With none selected, the toggle in
                        // GroupSelectAllCommandExecute takes its select branch. Example: three
                        // groups all unchecked, so the count is 0 and all three become selected.
                        if (this.GroupList.Count(o => o.Selected == true || o.ThreeSelected == true) <= 0)
                        {
                            this.GroupSelectAll.Execute(null);
                        }

                        if (this.FloorList.Count(o => o.Selected == true || o.ThreeSelected == true) <= 0)
                        {
                            this.FloorSelectAll.Execute(null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changing the mode does not rebuild the tree. Only a later InitComponentTree call, for
        /// example from switching GclZaoJiaAfterAnalysis on, applies the mode-specific
        /// pre-selection.
        /// </summary>
        public int GclOutputMode
        {
            get
            {
                return this._GclOutputMode;
            }
            set 
            {
                if (value != this._GclOutputMode)
                {
                    this._GclOutputMode = value;
                    this.RaisePropertyChanged(() => this.GclOutputMode);
                }
            }
        }

        /// <summary>
        /// Raises its own notification but never re-evaluates GclZaoJiaAfterAnalysis; the lock only
        /// affects later writes to that property.
        /// </summary>
        public bool GclZaoJiaAfterAnalysisEnable
        {
            get
            {
                return this._GclZaoJiaAfterAnalysisEnable;
            }
            set
            {
                if (value != this._GclZaoJiaAfterAnalysisEnable)
                {
                    this._GclZaoJiaAfterAnalysisEnable = value;
                    this.RaisePropertyChanged(() => this.GclZaoJiaAfterAnalysisEnable);
                }
            }
        }

        /// <summary>
        /// 导出物理量和做法
        /// </summary>
        public bool ExportPhysicalVolumeAndZuoFa
        {
            get
            {
                return this._ExportPhysicalVolumeAndZuoFa;
            }
            set
            {
                if (value != this._ExportPhysicalVolumeAndZuoFa)
                {
                    this._ExportPhysicalVolumeAndZuoFa = value;
                }
            }
        }

        /// <summary>
        /// “清除相交构件体积”按钮的可见性
        /// </summary>
        public Visibility ClearIntersectVisibility
        {
            get
            {
                // Computed on each read from ExportPhysicalVolumeAndZuoFa. The setter of that flag
                // raises no notification, so a bound view sees a new value only when it reads
                // again.
                if (this.ExportPhysicalVolumeAndZuoFa)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        #region 模型组件
        /// <summary>
        /// Replacing the list notifies the view. Changing the items inside it does not; the floor
        /// commands call ApplyFloorFilter themselves after changing items.
        /// </summary>
        public IList<FloorGroupViewModel> FloorList
        {
            get
            {
                return _floorList;
            }
            set
            {
                if (value != _floorList)
                {
                    _floorList = value;
                    this.RaisePropertyChanged(() => this.FloorList);
                }
            }
        }


        public IList<GroupViewModel> GroupList
        {
            get
            {
                return _GroupList;
            }
            set
            {
                if (value != _GroupList)
                {
                    _GroupList = value;
                    this.RaisePropertyChanged(() => this.GroupList);
                }
            }
        }

        /// <summary>
        /// Private setter. Only InitComponentTree replaces the tree, using the view models that the
        /// calculate filter manager builds.
        /// </summary>
        public ObservableCollection<ComponentGroupViewModel> ComponentTreeList
        {
            get
            {
                return _componentTreeList;
            }
            private set
            {
                if (value != _componentTreeList)
                {
                    _componentTreeList = value;
                    this.RaisePropertyChanged(() => this.ComponentTreeList);
                }
            }
        }
        #endregion
        #endregion

        #region Command属性


        /// <summary>
        /// 算量树工序全选
        /// </summary>
        public ICommand GroupSelectAll
        {
            // Settable command slots that the constructor fills with DelegateCommands and that the
            // view binds. Replacing one raises no notification.
            get;
            set;
        }
        /// <summary>
        /// 算量树工序清空
        /// </summary>
        public ICommand GroupClearAll
        {
            get;
            set;
        }
        /// <summary>
        /// 算量树工序反向
        /// </summary>
        public ICommand GroupReverseSelect
        {
            get;
            set;
        }

        public ICommand FloorSelectAll
        {
            get;
            set;
        }

        public ICommand FloorClearAll
        {
            get;
            set;
        }

        public ICommand FloorReverseSelect
        {
            get;
            set;
        }

        /// <summary>
        /// 构件树全选
        /// </summary>
        public ICommand ComponentSelectAll
        {
            get;
            set;
        }
        /// <summary>
        /// 构件树清空
        /// </summary>
        public ICommand ComponentClearAll
        {
            get;
            set;
        }
        /// <summary>
        /// 构件树反向
        /// </summary>
        public ICommand ComponentReverseSelect
        {
            get;
            set;
        }

        /// <summary>
        /// 图形检查
        /// </summary>
        public ICommand GraphicCheck
        {
            get;
            set;
        }

        /// <summary>
        /// 选中图形
        /// </summary>
        public ICommand SelectGraphic
        {
            get;
            set;
        }

        /// <summary>
        /// 确定分析
        /// </summary>
        public ICommand SureButton
        {
            get;
            set;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelButton
        {
            get;
            set;
        }

        /// <summary>
        /// 清除相交构件的体积
        /// </summary>
        public ICommand ClearIntersect
        {
            get;
            set;
        }
        #endregion



        #endregion

        #region 方法
        /// <summary>
        /// Driven by the static show-grid event. True checks every top-level tree node, false
        /// clears them all. Both branches already call ApplyComponentTreeFilter, so the final call
        /// here applies the same filter a second time.
        /// </summary>
        void CollapseState_OnStatisticsShowGridCheckedHandle(bool ShowGrid)
        {
            // The event can arrive before InitComponentTree has built the tree; returning here
            // avoids walking a null list.
            if (this.ComponentTreeList == null)
            {
                return;
            }
            if (ShowGrid)
            {
                this.ComponentSelectAllCommandExecute();
            }
            else
            {
                this.ComponentClearAllCommandExecute();
            }
            this.ApplyComponentTreeFilter();
        }
        /// <summary>
        /// 工序全选
        /// </summary>
        void GroupSelectAllCommandExecute()
        {
            if (this.GroupList == null)
            {
                return;
            }

            // Acts as a toggle. When every group is already Selected, a click clears them all and
            // returns. Example: with 4 of 4 selected the clear branch runs; with 3 of 4 all four
            // get selected and the filter is applied.
            if (this.GroupList.Count(o => o.Selected == true) ==  this.GroupList.Count)
            {
                this.GroupClearAllCommandExecute();
                return;
            }
                

            // GroupClick receives the new state for each row; the filter is applied once after the
            // whole loop, not once per row.
            foreach (var group in this.GroupList)
            {
                group.GroupClick(true);
            }

            this.ApplyGroupFilter();
        }

        /// <summary>
        /// 工序清空
        /// </summary>
        void GroupClearAllCommandExecute()
        {
            if (this.GroupList == null)
            {
                return;
            }

            foreach (var group in this.GroupList)
            {
                group.GroupClick(false);
            }

            this.ApplyGroupFilter();
        }

        /// <summary>
        /// 工序反选
        /// </summary>
        void GroupReverseSelectCommandExecute()
        {
            if (this.GroupList == null)
            {
                return;
            }

            foreach (var group in this.GroupList)
            {
                // Flips each row based on its own current Selected value, so a mixed selection is
                // inverted row by row.
                group.GroupClick(!group.Selected);
            }

            this.ApplyGroupFilter();
        }


        void FloorSelectAllCommandExecute()
        {
            if (this.FloorList == null)
            {
                return;
            }

            // Same toggle as the group command: if all floors are Selected, the clear command runs
            // instead.
            if (this.FloorList.Count(o => o.Selected == true) == this.FloorList.Count)
            {
                this.FloorClearAllCommandExecute();
                return;
            }


            foreach (var floorViewModel in this.FloorList)
            {
                floorViewModel.FloorClick(true);
            }

            this.ApplyFloorFilter();
        }

        void FloorClearAllCommandExecute()
        {
            if (this.FloorList == null)
            {
                return;
            }

            foreach (var floorViewModel in this.FloorList)
            {
                floorViewModel.FloorClick(false);
            }

            this.ApplyFloorFilter();
        }

        void FloorReverseSelectCommandExecute()
        {
            if (this.FloorList == null)
            {
                return;
            }

            foreach (var floorViewModel in this.FloorList)
            {
                // Inverts each floor row on its own; ApplyFloorFilter then sends the new state
                // once.
                floorViewModel.FloorClick(!floorViewModel.Selected);
            }

            this.ApplyFloorFilter();
        }


        void ApplyGroupFilter()
        {
            // Passes on the rows that are unchecked or partly checked (ThreeSelected), not the
            // fully checked ones. Example: groups A checked, B unchecked and C three-selected give
            // B and C to SetGroupFilter.
            var groupList = this.GroupList.Where(m => m.Selected == false || m.ThreeSelected == true);
            this.CalculateFilterManager.SetGroupFilter(groupList);


            // The filter set is stored on the filter manager first; ApplyFilter then recalculates
            // through the GroupFilterManager that GroupManager exposes.
            this.ApplyFilter(GroupManager.GroupFilterManager);
        }

        void ApplyFloorFilter()
        {
            // Same rule as the group filter: floors that are unchecked or ThreeSelected go to
            // SetFloorGroupFilter.
            var floorList = this.FloorList.Where(m => m.Selected == false || m.ThreeSelected == true);
            this.StatisticsFilterManager.SetFloorGroupFilter(floorList);

            this.ApplyFilter(GroupManager.FloorFilterManager);
        }

        void ApplyComponentTreeFilter()
        {
            // Hands the unchecked or three-selected top-level tree nodes to SetModelInstanceTree
            // before the component filter manager is applied.
            var componentFilter = this.ComponentTreeList.Where(o => o.Selected == false || o.ThreeSelected == true);
            this.StatisticsFilterManager.SetModelInstanceTree(componentFilter);

            ApplyFilter(this.GroupManager.ComponentFilterManager);
        }

        /// <summary>
        /// 构件树全选
        /// </summary>
        public void ComponentSelectAllCommandExecute()
        {
            if (ComponentTreeList == null)
            {
                return;
            }

            // Public so the show-grid handler can call it. ClickGroup(true) on each top-level
            // node, then one filter pass.
            foreach (var componentGroupViewModel in ComponentTreeList)
            {
                componentGroupViewModel.ClickGroup(true);
            }

            ApplyComponentTreeFilter();
        }
        /// <summary>
        /// 构件树清空
        /// </summary>
        public void ComponentClearAllCommandExecute()
        {
            if (ComponentTreeList == null)
            {
                return;
            }

            foreach (var componentGroupViewModel in ComponentTreeList)
            {
                componentGroupViewModel.ClickGroup(false);
            }

            ApplyComponentTreeFilter();
        }
        /// <summary>
        ///下级反选
        /// </summary>
        void ComponentReverseSelectCommandExecute()
        {
            if (ComponentTreeList == null)
            {
                return;
            }

            foreach (var componentGroupViewModel in ComponentTreeList)
            {
                // Each top-level node is inverted by its own Selected value; what ClickGroup does
                // to child nodes is up to ComponentGroupViewModel.
                componentGroupViewModel.ClickGroup(!componentGroupViewModel.Selected);
            }

            ApplyComponentTreeFilter();
        }

        /// <summary>
        /// 图形检查
        /// </summary>
        void GraphicCheckCommandExecute()
        {
            // Nothing happens, not even the model sync, unless the draw-graph service allows
            // drawing.
            if (!this.CanDrawGraphService.CanDrawGraph())
            {
                return;
            }

            // 清空相交构件体积
            new CalculateIntersect().ClearIntersectVolume();

            //开启刷新线程
            MessageRevitBiz.Instance.SendRevitManageModelMessage(new RevitManageModelMessage("modelsync"));

            // The selection is read on the UI thread before the worker thread starts; the worker
            // only uses this captured dictionary.
            var instances = SelectedComponents();

            #region Dev高亮方法
            // CheckCalculateInstances filters the selection before BeginCalculate runs on it, and
            // the calculation box is updated after that.
            Thread thread = new Thread(
                () =>
                {
                    this.GeometryManager.BeginCalculate(this.CalculationManager.CheckCalculateInstances(instances));
                    this.GeometryManager.UpdateCalculateBox();
                }
            );
            thread.IsBackground = true;
            thread.Start();
            // Join blocks the calling thread until both geometry calls finish, so the command
            // returns only after the check has run.
            thread.Join();
            #endregion
        }
        /// <summary>
        /// 选中图形
        /// </summary>
        void SelectGraphicCommandExecute()
        {
            //开启刷新线程
            MessageRevitBiz.Instance.SendRevitManageModelMessage(new RevitManageModelMessage("modelsync"));

            IDictionary<ComponentType, IList<ModelInstance>> instances = SelectedComponents();
            // Flattens the per-type lists into one sequence. Example: {Wall: [w1, w2], Door: [d1]}
            // gives w1, w2, d1 to the selection factory.
            var selectFactory = new SelectCalGraphicFactory(instances.Values.SelectMany(i => i));
            selectFactory.Select();
            // The status text is shown after Select returns, whatever number of components was
            // selected.
            this.UserComponentStatusMessage("已选中构件", MessageType.Normal);
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        void SureButtonCommandExecute()
        {
          
            #region 验证相关
            // At least one of the three output options must be on. Otherwise a message dialog
            // explains it and nothing is sent or calculated.
            if (!this.GclZaoJiaAfterAnalysis && !this.ExportPhysicalVolumeAndZuoFa && this.StatisticsAfterAnalysis == false)
            {
                string message = "未选中任何[预算选项]";

                MessageDialog dialog = new MessageDialog();
                dialog.Title = "未选中预算选项";
                dialog.ShowMessage(message);

                return;
            }
            #endregion

            // 把挂载专业转换成构件类型(依赖于挂载专业json文件)
            if (TagService.IsUseTag)
            {
                // Each ModelInstance is cast with `as`, so instances that are not IBimObject stay
                // in the list as null entries.
                var objList = SelectedComponents().SelectMany(i => i.Value).Select(o=>o as Modeling.Core.Modeling.IBimObject).ToList();

                //设置专业为构件类型
                LcPropertyTransmitHelpler.Get().RunBeforeGraphicCalculate(objList);
            }


            // Converted once here. Only the step-list branch of the budget path uses it, to set
            // the dialog mode and to choose between file output and transfer.
            BriraLin.GclZaojiaAPI.DB.Enum.ZuofaMode zuofaMode = this.ControlType(GclOutputMode);

            // The budget branches run only when statistics display is off and the budget program
            // counts as installed. Otherwise control falls through to the calculation pipeline
            // below, even when statistics was not the chosen option.
            if (!this.StatisticsAfterAnalysis)
            {
                if (this.ZaoJiaIsInstalled == Visibility.Visible)
                {
                    if (this.GclZaoJiaAfterAnalysis)
                    {
                        #region 实现剪力墙挑口，门窗开洞剪力墙挑口不计算，广材预算表里面单独显示

                        // Export path: the calculation and both statistics passes run right away
                        // on the UI thread, before any progress dialog is shown.
                        if (this.ExportPhysicalVolumeAndZuoFa)
                        {
                            this.StatisicsManager.RunCalculate();

                            // 工作量对比
                            if (true)
                            {
                                ExportPhysicalVolumeAndZuoFaManager.DoStatistics(this.StatisticsFilterManager); //重新按building统计
                            }

                            this.StatisicsManager.RunLevelStatistics();
                            IList<StepInfo> steps = new List<StepInfo>();
                            string outputFilePath = "";
                            // The second argument is an assignment that ExportWorkload evaluates
                            // while the step is being built. The export therefore runs here, and
                            // outputFilePath already holds the returned path when the message
                            // below is formatted.
                            steps.Add(StepInfo.CreateTimeConsumedStepInfo
                            (
                                "导出物理量和工序",
                                outputFilePath = this.StatisticsFilterManager.ExportWorkload()
                            ));

                            this.ShowProcess(steps);
                            // The path appears twice in the text, once as the file to import and
                            // once as the data source, followed by the fixed data-source entry
                            // name.
                            var message = string.Format("导出成功！\n\n1、预算->资产->预算->熔断作业->导入，选择{0} \n\n2、报表显示 ，取({1})数据源中的'{2}'导出", outputFilePath, outputFilePath, "报表清单文件");

                            var rr = new ResultReportForm();
                            rr.showMsg(message);
                            rr.Show();

                            return;
                        }

                        #endregion

                        // The first step re-checks the filtered components, with the time filter
                        // applied when TimeIsExpanded is true. Any output step is added after it.
                        IList<StepInfo> stepInfo = new List<StepInfo>();

                        stepInfo.Add(StepInfo.CreateNormalTimeStepInfo
                        (
                            "检查数据要素",
                            string.Empty,
                            () =>
                            {
                                return this.CalculationManager.CheckCalculateInstances(GetFilteredComponents());
                            }
                        ));

                        //文件类型炒完
                        if (IsInstalled())
                        {
                            // The dialog service receives the chosen mode before any step is
                            // added, whichever of the two branches follows.
                            ZaoJiaDialogService dialogService = new ZaoJiaDialogService();
                            dialogService.CalculateModeSelectedChanged(zuofaMode);
                            // FileMode, from GclOutputMode 0, writes an output file through
                            // GeometryManager. Every other mode transfers data, but only if the
                            // budget manager reports an installation.
                            if (zuofaMode == BriraLin.GclZaojiaAPI.DB.Enum.ZuofaMode.FileMode)
                            {

                                stepInfo.Add(StepInfo.CreateNormalTimeStepInfo
                                   (
                                       "输出广联达文件",
                                       "Entrance",
                                       () =>
                                       {
                                           this.GeometryManager.ZaojiaStatistics();

                                           return null;
                                       }
                                   ));
                            }
                            else
                            {
                                // A second installation check through the budget API. When it
                                // fails, the warning is shown and logged, and ShowProcess still
                                // runs with only the check step.
                                GclZaojiaAPI.Logic.GclZaojiaManager zaojiaManager = new GclZaojiaAPI.Logic.GclZaojiaManager();
                                if (zaojiaManager.ZaojiaIsInstalled())
                                {
                                    stepInfo.Add(StepInfo.CreateNormalTimeStepInfo
                                        (
                                            "传输数据到广联达",
                                            string.Empty,
                                            () =>
                                            {
                                                ZaojiaStatisticsTransmit();

                                                return null;
                                            }
                                        ));
                                }
                                else
                                {
                                    // The message appears at once, before the step list is shown.
                                    MessageBoxEx.Show("未安装广联达算量软件。");
                                    Logger.GetLog4Instance().LogWarning("未安装广联达算量软件。");
                                }
                            }
                        }
                        // Return right after the steps so this path never reaches the calculation
                        // pipeline.
                        this.ShowProcess(stepInfo);
                        return;
                    }
                    else
                    {
                        // Manual export keyed on the raw mode: 0 uses None and 1 uses FeeeMode.
                        // Any other value exports nothing and still returns.
                        switch (GclOutputMode)
                        {
                            case 0:
                                ExportPhysicalVolumeAndZuoFaManager.DoManual(GclZaojiaAPI.DB.Enum.ZuofaMode.None);
                                break;
                            case 1:
                                ExportPhysicalVolumeAndZuoFaManager.DoManual(GclZaojiaAPI.DB.Enum.ZuofaMode.FeeeMode);
                                break;
                        }
                        return;
                    }
                }

            }

            IList<StepInfo> stepInfoList = new List<StepInfo>();

            // The confirmation only runs when the accumulate-point setting is on.
            if (CalculateService.IsAccumulatePoint)
            {
                var totalSelectedNumber = SelectedComponents().Sum(o => o.Value.Count);
                // Counts instances across all types. Example: Wall 300 and Door 250 give 550; with
                // a threshold of 500 the user is asked to confirm, and with a threshold of 600 the
                // calculation starts without asking.
                if (totalSelectedNumber >= CalculateService.Tblbjsz)
                {
                    bool isContinueClickOk = true;

                    string message = string.Format("此次计算将花费{0}次计算机，是否确定计算？", totalSelectedNumber);

                    MessageBoxResult dialogResult = MessageBoxWindow.Show(null, message, "", MessageBoxButton.OKCancel);

                    // Only Cancel stops the calculation; any other result from the message box
                    // continues.
                    if (dialogResult == MessageBoxResult.Cancel)
                    {
                        isContinueClickOk = false;
                    }

                    if (!isContinueClickOk)
                    {
                        return;
                    }
                }
            }

            // Steps are appended in this order: model sync, clearing the intersect volumes, then
            // the data update. The intersect volumes are cleared before the selected components
            // are calculated again.
            stepInfoList.Add(StepInfo.CreateNormalTimeStepInfo
                    (
                        "更新模型结构",
                        "Entrance",
                        () =>
                        {
                            MessageRevitBiz.Instance.SendRevitManageModelMessage(new RevitManageModelMessage("modelsync"));
                            return null;
                        }
                    ));
            #region 清空相交构件体积

            stepInfoList.Add(StepInfo.CreateNormalTimeStepInfo
                    (
                        "清空相交构件体积",
                        "",
                        () =>
                        {
                            new CalculateIntersect().ClearIntersectVolume();
                            return null;
                        }
                    ));



            // SelectedComponents is called again inside the lambda, so the update uses the
            // selection as it is when the step runs, not as it was when the list was built.
            stepInfoList.Add(StepInfo.CreateNormalTimeStepInfo
   (
       "更新数据要素",
       string.Empty,
       () =>
       {
           return this.CalculationManager.Calculate(this.SelectedComponents());
       }
   ));

            #endregion

       


            // The mode variable is reassigned to Statistics before the second StatisticsTest call.
            // Only the second set of steps reads it again inside its step lambda, for
            // DoCalculateAfter.
            CalculateMode mode = new CalculateMode(CalculateType.Volume);

            // GeometryManager calls the callback with control parameters. Each call creates a
            // calculator for the volume mode and adds one step for it. The returned text is kept
            // and shown after all steps have run.
            string statisticsMessage = this.GeometryManager.StatisticsTest(this.SelectedComponents(),
                                (controlParam) =>
                                {
                                    ICalculateTest statisticsCalculate = CalculateFactory.Instance.Create(mode);
                                    statisticsCalculate.InitParam(controlParam);
                                    stepInfoList.Add(StepInfo.CreateNormalTimeStepInfo
                                    (
                                        mode.Description,
                                        string.Empty,
                                        () =>
                                        {
                                            return statisticsCalculate.Calculate();
                                        }
                                    ));
                                });

            //计算算量
            mode = new CalculateMode(CalculateType.Statistics);
            // Same pattern for the statistics mode. Its return value is not used; only the message
            // from the volume pass is shown.
            this.GeometryManager.StatisticsTest(this.SelectedComponents(),
                                (controlParam) =>
                                {
                                    ICalculateTest statisticsCalculate = CalculateFactory.Instance.Create(mode);
                                    statisticsCalculate.InitParam(controlParam);
                                    stepInfoList.Add(StepInfo.CreateNormalTimeStepInfo
                                    (
                                        mode.Description,
                                        string.Empty,
                                        () =>
                                        {
                                            // DoCalculateAfter runs only after the statistics
                                            // calculation inside the same step, on the selection
                                            // read at that moment.
                                            var result = statisticsCalculate.Calculate();
                                            //执行后置标志
                                            this.CalculationManager.DoCalculateAfter(this.SelectedComponents(), mode);

                                            return result;
                                        }
                                    ));
                                });

            // Every step has to be in the list before this call, so both StatisticsTest callbacks
            // have already added their steps at this point.
            this.ShowProcess(stepInfoList);

            // Shown after ShowProcess returns, even when neither StatisticsTest call added a step.
            MessageBoxEx.Show(statisticsMessage);
        }
        /// <summary>
        /// 获取勾选组件（过滤后）
        /// </summary>
        ModelInstance[] GetFilteredComponents()
        {
            // The filtered result is returned as an array. When the time filter is collapsed,
            // TimeFilterViewModel is not accessed at all.
            return this.TimeIsExpanded
                        ? this.CalculationManager.GetFilteredComponents(this.StatisticsFilterManager, this.TimeFilterViewModel.TimeFilterManager).ToArray()
                        : this.CalculationManager.GetFilteredComponents(this.StatisticsFilterManager).ToArray();
        }




        /// <summary>
        /// Turns the mode index into ZuofaMode: 0 gives FileMode, 1 gives LogicMentMode, anything
        /// else (for example 2 or -1) gives NoTouch.
        /// </summary>
        private GclZaojiaAPI.DB.Enum.ZuofaMode ControlType(int points)
        {
            switch (points)
            {
                case 0:
                    return BriraLin.GclZaojiaAPI.DB.Enum.ZuofaMode.FileMode;

                case 1:
                    return BriraLin.GclZaojiaAPI.DB.Enum.ZuofaMode.LogicMentMode;

                default:
                    return BriraLin.GclZaojiaAPI.DB.Enum.ZuofaMode.NoTouch;
            }
        }

        /// <summary>
        /// The reverse mapping is not symmetric: NoTouch and every other mode map back to 0, the
        /// FileMode index. So index 2 becomes NoTouch and then 0.
        /// </summary>
        private int ControlType(GclZaojiaAPI.DB.Enum.ZuofaMode points)
        {
            switch (points)
            {
                case GclZaojiaAPI.DB.Enum.ZuofaMode.FileMode:
                    return 0;
                case GclZaojiaAPI.DB.Enum.ZuofaMode.LogicMentMode:
                    return 1;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        void CancelButtonCommandExecute()
        {
            // Only sets the result; nothing that is running or selected is undone.
            this.DialogResult = false;
        }

        /// <summary>
        /// 清除相交构件体积
        /// </summary>
        void ClearInstersectCommandExecute()
        {
            // Runs right away on the calling thread, outside any progress steps.
            new CalculateIntersect().ClearIntersectVolume();
        }

        /// <summary>
        /// 刷新构件树
        /// </summary>
        public void InitComponentTree()
        {
            // Does nothing, and leaves ComponentTreeList as it is, when GroupManager does not
            // implement ICalculateFilterManager.
            if (this.GroupManager is ICalculateFilterManager)
            {
                ICalculateFilterManager manager = this.GroupManager as ICalculateFilterManager;

                // Pre-selection only ever sets IsSelected to true; nodes selected before stay
                // selected in every branch. Mode 1 with the budget option on asks the budget API
                // which component names to pre-select.
                if (this.GclZaoJiaAfterAnalysis == true && GclOutputMode == 1)
                {
                    IList<string> componentTypes = new GclZaojiaAPI.Logic.GclZaojiaManager().GetComponentType();
                    // Each known name turns on one or more tree nodes, and names not matched below
                    // are ignored. Example: "BeamColumn" selects both Beam and Column, and
                    // "CompMat" selects eleven pipe, duct, cable tray and conduit types.
                    foreach (var item in componentTypes)
                    {
                        if (item == "BeamColumn")
                        {
                            manager.ComponentsTrees[ComponentType.Beam].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.Column].IsSelected = true;
                            continue;
                        }
                        if (item == "CompMat")
                        {
                            manager.ComponentsTrees[ComponentType.CompositePipe].IsSelected = true;

                            manager.ComponentsTrees[ComponentType.Pipe].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.Pipeaccessory].IsSelected = true;

                            manager.ComponentsTrees[ComponentType.Duct].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.Ductaccessory].IsSelected = true;

                            manager.ComponentsTrees[ComponentType.CableTray].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.CableTrayaccessory].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.CableTrayfitting].IsSelected = true;

                            manager.ComponentsTrees[ComponentType.cableconduit].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.cableconduitaccessory].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.cableconduitfitting].IsSelected = true;
                            continue;
                        }
                        if (item == "Dbiceng")
                        {
                            manager.ComponentsTrees[ComponentType.Floor].IsSelected = true;
                            continue;
                        }
                        if (item == "Door")
                        {
                            manager.ComponentsTrees[ComponentType.Door].IsSelected = true;
                            continue;
                        }
                        if (item == "Window")
                        {
                            manager.ComponentsTrees[ComponentType.Window].IsSelected = true;
                            continue;
                        }
                        if (item == "Paint")
                        {
                            manager.ComponentsTrees[ComponentType.Paint].IsSelected = true;
                            continue;
                        }
                        if (item == "Quxian")
                        {
                            manager.ComponentsTrees[ComponentType.Curtainwall].IsSelected = true;
                            manager.ComponentsTrees[ComponentType.curtainwallframe].IsSelected = true;
                            continue;
                        }
                        if (item == "Qiang")
                        {
                            manager.ComponentsTrees[ComponentType.Wall].IsSelected = true;
                            continue;
                        }
                    }

                    var ddd = manager.ComponentsTrees.GetGclSelectComponets();
                }
                else if (this.GclOutputMode == 0 && this.ExportPhysicalVolumeAndZuoFa == true)
                {
                    // Mode 0 with the export option selects a fixed set of 20 types: structure,
                    // the MEP run and accessory types, floors, doors, windows, paint, curtain
                    // walls and walls.
                    manager.ComponentsTrees[ComponentType.Beam].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Column].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.CompositePipe].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Pipe].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Pipeaccessory].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Duct].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Ductaccessory].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.CableTray].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.CableTrayaccessory].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.CableTrayfitting].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.cableconduit].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.cableconduitaccessory].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.cableconduitfitting].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Floor].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Door].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Window].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Paint].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Curtainwall].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.curtainwallframe].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Wall].IsSelected = true;

                }
                else
                {
                    //此处应该auto勾选一些条目以便后续操作
                    manager.ComponentsTrees[ComponentType.Unknown].IsSelected = true;

                    // The default set marks Unknown together with wall, curtain wall and column
                    // types.
                    manager.ComponentsTrees[ComponentType.Wall].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.curtainwallframe].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Curtainwall].IsSelected = true;
                    manager.ComponentsTrees[ComponentType.Column].IsSelected = true;
                }

                // The view models are rebuilt from the manager after the flags have been set, so
                // the new tree reflects the pre-selection.
                this.ComponentTreeList = manager.GetComponentsComponentGroupViewModel();
            }
            return;
        }

        /// <summary>
        /// 生成工程模型数据
        /// </summary>
        void CalculateGclDataManager()
        {
            // Asks the manager to filter with the single type Unknown; the third argument is
            // passed as true.
            IList<ComponentType> modelList = new List<ComponentType>() { ComponentType.Unknown };

            IDictionary<ComponentType, IList<ModelInstance>> markedModelList = this.CalculationManager.Filter(modelList, this.StatisticsFilterManager, true);

            // Shows only the total count of the filtered instances. Example: {Wall: 4, Column: 2}
            // shows "6".
            this.UserComponentStatusMessage(markedModelList.Sum(o => o.Value.Count).ToString());
        }

        /// <summary>
        /// 根据构件管理过滤进行过滤
        /// </summary>
        void ApplyFilter(IFilterManager manager)
        {
            // Selections made before loading change only the view models. The first filter pass
            // after load must come from another call.
            if (this.IsLoaded == false)
            {
                return;
            }

            // The order matters: the filter is applied first, then the view is grouped into
            // below-ground and ground-floor categories, then the count is refreshed, and the event
            // is raised last.
            this.CalculationManager.ApplyFilter(manager);
            //按后缀分类，用于算量按地上地下查看
            this.VisualManager.SetView(this.CalculationManager.Categories(Category.BelowGround, Category.GroundFloor));
            
            this.CalculateGclDataManager();

            // The event is raised only when a handler is attached, and only after the whole filter
            // pass has finished.
            if (ApplyFilterOnSwitchOffEvent != null)
            {
                ApplyFilterOnSwitchOffEvent();
            }
        }

        #region 数据绑定
        /// <summary>
        /// 进入Revit运行环境，初始化计算服务
        /// </summary>
        /// <param name="uiApplication">UI应用程序</param>
        public void Initialize(UIApplication uiApplication)
        {

            // Only stores the application object; no calculation service is started here.
            this._uIApplication = uiApplication;
        }
        #endregion

        #endregion
    }
}
