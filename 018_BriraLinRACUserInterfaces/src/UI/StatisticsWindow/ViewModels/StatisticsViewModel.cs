/*
 * Holds the floor, group and component-group check lists for a Revit statistics dialog and turns
 * its buttons into a nullable DialogResult. Initialize must run first. It creates every command,
 * hands the UIApplication to the shared StatisticsManager, refreshes that manager's filters and
 * data, and takes its time-filter view model. Select-all, clear and invert commands act on the
 * items of the current lists. Confirm waits about two seconds, then on the UI dispatcher copies
 * the checked state into StatisticsManager, sets up or disposes the component-group filter, and
 * saves every choice onto the current user. DialogResult starts null until a button sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.FilterViewModels;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.Shared;
using C1.WPF;
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StatisticsViewModel : NotificationObject
    {
        #region 字段

        private UIApplication _uiApplication;  //调用Revit进程接口
        /// <summary>
        /// Backing fields for the notifying properties below. Each setter raises PropertyChanged
        /// with its property's name, so replacing a whole list refreshes its binding, while check
        /// changes inside a list are left to the item view models.
        /// </summary>
        private bool isRealWorkMethodBoth;
        private IList<FloorGroupViewModel> floorList;
        private IList<GroupViewModel> groupList;
        private ObservableCollection<ComponentGroupViewModel> componentTreeList;
        private bool viewLastResultEnable;
        #endregion

        #region 属性

        /// <summary>
        /// 工时筛选viewModel
        /// </summary>
        public TimeFilterViewModel TimeFilterViewModel { get; private set; }

        /// <summary>
        /// 构件组合的管理类
        /// </summary>
        private IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// 统计的管理类
        /// </summary>
        private StatisticsManager StatisticsManagers { get; set; }

        /// <summary>
        /// 模型管理类  用于切换本地模型
        /// </summary>
        public IRevitModelManager RevitModelManager { get; }

        /// <summary>
        /// 筛选管理类 用于获取统计参数
        /// </summary>
        public IStatisticsFilterManager StatisticsFilterManager { get; }

        /// <summary>
        /// 窗口的点击结果信号，目前用来进行窗口关闭确认
        /// </summary>
        public bool? DialogResult { get; set; }

        /// <summary>
        /// 统计前是否需要清除历史结果
        /// </summary>
        public bool IsClearHistory { get; set; }

        /// <summary>
        /// 工作方式统计方式是否为两者兼得
        /// </summary>
        public bool IsRealWorkMethodBoth
        {
            get { return isRealWorkMethodBoth; }
            set
            {
                isRealWorkMethodBoth = value;
                RaisePropertyChanged("IsRealWorkMethodBoth");
            }
        }

        /// <summary>
        /// 判断是否是统计，工程量，工时中最大的Expander是展开的状态
        /// </summary>
        public bool TimeIsExpanded { get; set; }

        /// <summary>
        /// 时间筛选的Expander 提示信息
        /// </summary>
        public string TimeExpanderToolTip { get; set; }

        /// <summary>
        /// 楼层列表
        /// </summary>
        public IList<FloorGroupViewModel> FloorList
        {
            get { return floorList; }
            set
            {
                // A new list replaces the one the floor commands act on. If it is null, Confirm
                // shows its error message instead of computing statistics.
                floorList = value;
                RaisePropertyChanged("FloorList");
            }
        }

        /// <summary>
        /// 专业列表
        /// </summary>
        public IList<GroupViewModel> GroupList
        {
            get { return groupList; }
            set
            {
                groupList = value;
                RaisePropertyChanged("GroupList");
            }
        }

        /// <summary>
        /// 构件分组列表
        /// </summary>
        public ObservableCollection<ComponentGroupViewModel> ComponentTreeList
        {
            get { return componentTreeList; }
            set
            {
                // Adds and removes inside the ObservableCollection notify on their own; this
                // setter only covers swapping in a different collection.
                componentTreeList = value;
                RaisePropertyChanged("ComponentTreeList");
            }
        }

        #region 按钮命令

        /// <summary>
        /// 专业统计全选按钮命令
        /// </summary>
        public ICommand GroupSelectAll { get; set; }

        /// <summary>
        /// 专业统计清除全部按钮命令
        /// </summary>
        public ICommand GroupClearAll { get; set; }

        /// <summary>
        /// 专业统计反选按钮命令
        /// </summary>
        public ICommand GroupReverseSelect { get; set; }

        /// <summary>
        /// 楼层全选按钮命令
        /// </summary>
        public ICommand FloorSelectAll { get; set; }

        /// <summary>
        /// 楼层清除全部按钮命令
        /// </summary>
        public ICommand FloorClearAll { get; set; }

        /// <summary>
        /// 楼层反选按钮命令
        /// </summary>
        public ICommand FloorReverseSelect { get; set; }

        /// <summary>
        /// 构件全选按钮命令
        /// </summary>
        public ICommand ComponentSelectAll { get; set; }

        /// <summary>
        ///  构件清除全部按钮命令
        /// </summary>
        public ICommand ComponentClearAll { get; set; }

        /// <summary>
        /// 构件反选按钮命令
        /// </summary>
        public ICommand ComponentReverseSelect { get; set; }

        /// <summary>
        /// 确定按钮命令
        /// </summary>
        public ICommand SureButton { get; set; }

        /// <summary>
        /// 取消按钮命令
        /// </summary>
        public ICommand CancelButton { get; set; }

        /// <summary>
        /// 查看上次按钮命令
        /// </summary>
        public ICommand ViewLastResultCommand { get; set; }
        #endregion

        #region 命令执行方法

        /// <summary>
        ///  楼层全选按钮命令执行方法
        /// </summary>
        private void FloorSelectAllCommandExecute()
        {
            // Each floor's IsCheck is set on the existing item. The list itself is not replaced,
            // so no FloorList PropertyChanged is raised.
            FloorList.ForEach(floor => floor.IsCheck = true);
        }

        /// <summary>
        /// 楼层清除全部按钮显示
        /// </summary>
        private void FloorClearAllCommandExecute()
        {
            FloorList.ForEach(floor => floor.IsCheck = false);
        }

        /// <summary>
        /// 楼层反选按钮执行方法
        /// </summary>
        private void FloorReverseSelectCommandExecute()
        {
            // Invert flips each floor independently: with floor A checked and floor B unchecked,
            // the result is A unchecked and B checked.
            FloorList.ForEach(floor => floor.IsCheck = !floor.IsCheck);
        }

        /// <summary>
        /// 专业统计全选按钮命令执行方法
        /// </summary>
        private void GroupSelectAllCommandExecute()
        {
            // Same pattern as the floor commands, applied to GroupList items.
            GroupList.ForEach(group => group.IsCheck = true);
        }

        /// <summary>
        /// 专业统计清除全部按钮执行方法
        /// </summary>
        private void GroupClearAllCommandExecute()
        {
            GroupList.ForEach(group => group.IsCheck = false);
        }

        /// <summary>
        /// 专业统计反选按钮命令执行方法
        /// </summary>
        private void GroupReverseSelectCommandExecute()
        {
            GroupList.ForEach(group => group.IsCheck = !group.IsCheck);
        }

        /// <summary>
        /// 构件统计全选按钮命令执行方法
        /// </summary>
        public void ComponentSelectAllCommandExecute()
        {
            // Both each top-level group and its direct Children are set; only that one level of
            // children is walked.
            ComponentTreeList.ForEach(component =>
                                      {
                                          component.IsChecked = true;
                                          component.Children.ForEach(comp => comp.IsChecked = true);
                                      });
        }

        /// <summary>
        /// 构件统计清除全部按钮执行方法
        /// </summary>
        public void ComponentClearAllCommandExecute()
        {
            ComponentTreeList.ForEach(component =>
                                      {
                                          component.IsChecked = false;
                                          component.Children.ForEach(comp => comp.IsChecked = false);
                                      });
        }

        /// <summary>
        /// 构件反选按钮命令执行方法
        /// </summary>
        private void ComponentReverseSelectCommandExecute()
        {
            // Parent and each child are flipped independently, rather than the child's state being
            // derived from the parent's. For example, a checked group with child X checked and
            // child Y unchecked ends as an unchecked group with X unchecked and Y checked.
            ComponentTreeList.ForEach(componentGroup  =>
                                      {
                                          componentGroup.IsChecked = !componentGroup.IsChecked;
                                          foreach (var componentToggle in componentGroup.Children)
                                          {
                                              componentToggle.IsChecked = !componentToggle.IsChecked;
                                          }
                                      });
        }

   
        /// <summary>
        /// 确定按钮命令执行方法
        /// </summary>
        private void SureButtonCommandExecute()
        {
            //等待两秒  解决 datagrid 不刷新的问题
            var timer = new System.Timers.Timer(2000) { AutoReset = false };
            // The timer fires on a thread-pool thread about two seconds after Confirm, and the body
            // is sent back to the dispatcher of the thread that handled the click; AutoReset is
            // false, so it fires once per click.
            var dispatcher = Dispatcher.CurrentDispatcher;
            timer.Elapsed += (sender, e) =>
                             {
                                 dispatcher.Invoke(new Action(() =>
                                 {
                                 timer = null;

                                 // Null lists mean the group or floor data never loaded. The
                                 // message is shown, nothing is copied or saved, and DialogResult
                                 // is left as it was.
                                 if (GroupList == null || FloorList == null)
                                 {
                                     MessageBox.Show("构件分组错误  请联系构件分组管理员");
                                     return;
                                 }

                                 // A null DialogResult means no button has settled the dialog yet.
                                 // If Confirm is clicked twice within the delay, both timers fire:
                                 // the first sets true, and the second falls to the else branch
                                 // and only shows the notice.
                                 if (DialogResult == null)
                                 {
                                     //是否为清除历史结果统计
                                     StatisticsManagers.IsClearHistory = IsClearHistory;

                                     //专业统计
                                     StatisticsManagers.IsGroupStatistics =
                                         GroupList.Any(groups => groups.IsCheck);

                                     //楼层统计
                                     StatisticsManagers.IsFloorStatistics =
                                         FloorList.Any(floors => floors.IsCheck);

                                     //构件分组统计
                                     if (ComponentTreeList.Any(group => group.IsChecked == true))
                                     {
                                         // With at least one top-level group whose IsChecked is
                                         // exactly true, the manager receives three things. It
                                         // gets the filter from GetFilteredStatisticsFilter. It
                                         // gets a callback that stores the result on
                                         // SelectedComponentGroup, which is null when the result
                                         // is not a ComponentGroup because of the as cast. It gets
                                         // a provider that reads the active Revit model when
                                         // invoked, not now.
                                         ComponentGroupManager.InitializeFiltered(
                                             GetFilteredStatisticsFilter(),
                                             c => StatisticsManagers.SelectedComponentGroup =
                                                  c as ComponentGroup, () => RevitModelManager.ActiveRevitModel);
                                     }
                                     else
                                     {
                                         // With no top-level group counted as checked, the manager
                                         // is disposed instead of initialised. Only IsChecked ==
                                         // true counts, so any other value is treated as
                                         // unchecked.
                                         ComponentGroupManager.Dispose();
                                     }

                                     //刷新设置
                                     var userModel = ManagerFacade.UserManager.CurrentUser;
                                     // The flags are copied from StatisticsManagers after the
                                     // assignments above, so they match this run.
                                     // IsComponentGroupStatistics is read back from the manager
                                     // and is not computed in this method.
                                     userModel.IsClearHistory = IsClearHistory;
                                     userModel.IsGroupStatistics = StatisticsManagers.IsGroupStatistics;
                                     userModel.IsFloorStatistics = StatisticsManagers.IsFloorStatistics;
                                     userModel.IsComponentGroupStatistics = StatisticsManagers.IsComponentGroupStatistics;

                                     // Time settings come from the manager's current
                                     // TimeFilterViewModel, read again here rather than through
                                     // this class's own TimeFilterViewModel property.
                                     var timeFilterViewModel = StatisticsManagers.TimeFilterViewModel;
                                     userModel.IsTimeStatistics = timeFilterViewModel.IsTimeStatistics;

                                     // ClassificationList is stored on the user as the manager's
                                     // value, without any change here.
                                     userModel.ClaseCategory = StatisticsManagers.ClassificationList;

                                     userModel.ExpanderType = timeFilterViewModel.ExpanderType;

                                     userModel.TimeMode = timeFilterViewModel.TimeMode;
                                     userModel.TimeFilterType = timeFilterViewModel.TimeFilterType;

                                     userModel.IsDeactivated = timeFilterViewModel.IsDeactivated;
                                     userModel.IsComponentSelected = timeFilterViewModel.IsComponentSelected;

                                     userModel.CreateStartTime = timeFilterViewModel.CreateTimeSlider.StartTime;
                                     userModel.CreateEndTime = timeFilterViewModel.CreateTimeSlider.EndTime;

                                     userModel.ReviseStartTime = timeFilterViewModel.ReviseTimeSlider.StartTime;
                                     userModel.ReviseEndTime = timeFilterViewModel.ReviseTimeSlider.EndTime;

                                     userModel.ApproveStartTime = timeFilterViewModel.ApproveTimeSlider.StartTime;
                                     userModel.ApproveEndTime = timeFilterViewModel.ApproveTimeSlider.EndTime;

                                     // Stores the Value of the first selected component-type
                                     // entry. With none selected, the null-conditional gives null.
                                     userModel.SelectComponentType = timeFilterViewModel.SelectComponentType.FirstOrDefault(images => images.IsSelect)?.Value;

                                     // TimeStatusList is read by position: index 0 is create, 1 is
                                     // revise and 2 is approve. The list must therefore hold at
                                     // least three entries in that order.
                                     userModel.CreateStatus = timeFilterViewModel.TimeStatusList[0].IsSelect;
                                     userModel.ReviseStatus = timeFilterViewModel.TimeStatusList[1].IsSelect;
                                     userModel.ApproveStatus = timeFilterViewModel.TimeStatusList[2].IsSelect;

                                     // Stores the ID of the worker chosen for each of the three
                                     // roles. Each selection and its BimWorker must be non-null at
                                     // this point.
                                     userModel.BimCreateType = timeFilterViewModel.BimCreatorSelection.BimWorker.ID;
                                     userModel.BimReviseType = timeFilterViewModel.BimReviserSelection.BimWorker.ID;
                                     userModel.BimApproveType = timeFilterViewModel.BimApprolverSelection.BimWorker.ID;

                                     //关闭对话框
                                     DialogResult = true;
                                 }
                                 else
                                 {
                                     MessageBox.Show("本次统计结果还未查看，请查看上一次统计结果后，再重新统计", "信息",
                                         MessageBoxButton.OK, MessageBoxImage.Information);

                                 }
                                 }));
                             };

            // Start returns at once, so the command finishes before any of the work above runs and
            // the UI thread is not blocked during the wait.
            timer.Start();

        }


        /// <summary>
        /// 取消按钮命令执行方法
        /// </summary>
        private void CancelButtonCommandExecute()
        {
            // Cancel sets only the result. No user settings are written and StatisticsManagers is
            // not touched.
            DialogResult = false;
        }

        /// <summary>
        /// 查看上次统计结果按钮命令执行方法
        /// </summary>
        private void ViewLastResultCommandExecute()
        {
            // While the flag is false, the button only explains why in a message box and leaves
            // DialogResult unchanged.
            if (ViewLastResultEnable)
            {
                // Gives the same result value as a successful Confirm, but without touching
                // StatisticsManagers or the user settings.
                DialogResult = true;
            }
            else
            {
                MessageBox.Show("本次统计结果还未查看，请查看上一次统计结果后，再重新统计.", "信息", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        #endregion



        /// <summary>
        /// 等待上一次统计结果是否被查看
        /// </summary>
        public bool ViewLastResultEnable
        {
            get { return viewLastResultEnable; }
            set
            {
                viewLastResultEnable = value; 
                RaisePropertyChanged("ViewLastResultEnable");
            }
        }
        #endregion 

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        public StatisticsViewModel(IComponentGroupManager groupManager, StatisticsManager statisticsManag, IRevitModelManager revitModelManager)
        {
            // Dependencies arrive through MEF's importing constructor. With NonShared creation,
            // each export request builds a new view model; whether the injected managers are
            // shared depends on their own exports.
            RevitModelManager = revitModelManager;
            ComponentGroupManager = groupManager;
            StatisticsManagers = statisticsManag;
        }
        #endregion

        #region Methods

        /// <summary>
        /// StatisticsView窗口初始化调用方法
        /// </summary>
        public void Initialize(UIApplication uiapp)
        {
            InitializeControlTip();
            // Invoke on the current thread's own dispatcher runs the delegate immediately, so all
            // twelve commands exist before the manager calls below. The command properties raise
            // no change notification, so a view bound before Initialize would not see them.
            Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
                                                {
                                                    FloorSelectAll = new DelegateCommand(FloorSelectAllCommandExecute);
                                                    FloorClearAll = new DelegateCommand(FloorClearAllCommandExecute);
                                                    FloorReverseSelect = new DelegateCommand(FloorReverseSelectCommandExecute);

                                                    GroupSelectAll = new DelegateCommand(GroupSelectAllCommandExecute);
                                                    GroupClearAll = new DelegateCommand(GroupClearAllCommandExecute);
                                                    GroupReverseSelect = new DelegateCommand(GroupReverseSelectCommandExecute);

                                                    ComponentSelectAll = new DelegateCommand(ComponentSelectAllCommandExecute);
                                                    ComponentClearAll = new DelegateCommand(ComponentClearAllCommandExecute);
                                                    ComponentReverseSelect = new DelegateCommand(ComponentReverseSelectCommandExecute);

                                                    SureButton = new DelegateCommand(SureButtonCommandExecute);
                                                    CancelButton = new DelegateCommand(CancelButtonCommandExecute);
                                                    ViewLastResultCommand = new DelegateCommand(ViewLastResultCommandExecute);
                                                }));

            //初始化UIapplication
            StatisticsManagers.UIApplication = uiapp;

            //添加筛选类
            StatisticsManagers.AddFilter();

            //清除缓存的本地Document 防止导出到其他模型
            RevitModelManager.ClearOpenDocument();

            //初始化筛选器管理器
            StatisticsManagers.UpdateData();

            // Taken after UpdateData, so this exposes whichever time-filter view model the manager
            // holds at that point. The property raises no PropertyChanged.
            TimeFilterViewModel = StatisticsManagers.TimeFilterViewModel;

            //时间筛选结果
            var timeManager = ComponentGroupManager.ComponentManager as IComponentTimeManager;
            // The tooltip is set only when the component manager also implements
            // IComponentTimeManager. Otherwise TimeExpanderToolTip keeps its earlier value, which
            // is null on a fresh instance.
            if (timeManager != null)
            {
                TimeExpanderToolTip = timeManager.ExpanderTooltip;
            }
        }
        #endregion
    }
}
