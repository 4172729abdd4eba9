/*
 * Backs a Revit add-in window that edits construction stages, where each TimeManagerDataViewModel
 * row holds a name, scheduled and real start and end values, and a list of ModelInstance
 * components. Initialize loads the rows from the active model's ComponentTimeManager, hooks Run to
 * Revit's Idling event, and can offer to put the current Revit selection into a new stage. UpData
 * writes every row back, but only after JuageData has checked the names and found no empty stages.
 * Highlighting and opening statistics are deferred: commands only set IdingEventEnum and
 * HighLightEnum, and Run acts on those flags at the next Idling call. Any change to the rows
 * rebuilds GanttData, and changing TimeManagerSelectItem rebuilds the grouped View of that stage's
 * components.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;
using BriraLin.RvtWrapper;
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Visibility = System.Windows.Visibility;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel
{
    
/// <summary>
/// With a shared creation policy, every import or GetExportedValue from the same container returns
/// this one instance. Stage rows, flags and selections therefore persist between openings until
/// Initialize reloads the rows.
/// </summary>
[Export]
[PartCreationPolicy(CreationPolicy.Shared)]
public class TimeManagerWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Set by Initialize and later passed to the animation view model when an animation starts.
        /// </summary>
        public UIApplication UiApp;

        /// <summary>
        /// Set in Initialize and reassigned on every Run call from the active UI document, so it
        /// follows whichever document is active.
        /// </summary>
        public UIDocument UiDoc;

        /// <summary>
        /// Assigned only in AnimationCommandExecute. Run forwards Idling calls to it while
        /// IdingEventEnum is Animation.
        /// </summary>
        private AnimationWindowViewModel _animationWindowModel;

        /// <summary>
        /// Chooses which component set Run highlights when IdingEventEnum is HighLight. Run resets
        /// it to NoHighLight before highlighting.
        /// </summary>
        public HighLightEnum HighLightEnum;

        /// <summary>
        /// Holds the action pending for the next Idling call. Run resets it to Null after
        /// HighLight, Statistics and RemoveIdingEvent, but leaves Animation set so every Idling
        /// call keeps stepping the animation.
        /// </summary>
        public IdingEventEnum IdingEventEnum;

        /// <summary>
        /// Filled by StatisticsCommandExecute with the components of the stages picked in the
        /// dialog. Run passes a copy of it to the statistics window.
        /// </summary>
        private IList<ModelInstance> _statisticsSelectedComponentInstanceList;

        /// <summary>
        /// Rebuilt as a new list on every SetSelectedComponentData call and copied into View.
        /// </summary>
        private IList<SelectedComponentViewModel> _selectedComponentViewModelList;

        /// <summary>
        /// Instances behind the rows currently selected in the component grid. The mouse-click
        /// command replaces it, and Run highlights it for HighLightSelectdInstances.
        /// </summary>
        private IList<ModelInstance> _selectedComponentInstanceList;

        private ListCollectionView _view;

        private ChartData _ganttData;

        private IList<string> _hideColumns;

        private int _selectedInstanceSelectedIndex;

        /// <summary>
        /// A value of -1 means no stage row is selected. CanDeleteRow, CanHighLight, CanMoveUp,
        /// CanMoveDown and CanAdd are all derived from this index.
        /// </summary>
        private int _timeManagerSelectedIndex = -1;

        private TimeManagerDataViewModel _timeManagerSelectItem;

        private Visibility _timeManagerVisibility;

        /// <summary>
        /// Starts true. AddCommandExecute sets it false while the add-component window is open.
        /// </summary>
        private bool _canTimeManagerWindow = true;

        private bool _canSelectedInstanceDelete;

        private IRevitModelManager _revitModelManager;

        private IComponentGroupManager _groupManager;

        private ObservableCollection<TimeManagerDataViewModel> _timeManagerDataViewModels;

        /// <summary>
        /// Highlighted by Run when HighLightEnum is HighLightAddInstances.
        /// </summary>
        private IList<ModelInstance> _addWindowComponentSet;



        /// <summary>
        /// Filled by MEF during composition. GetTimeManagerDataViewModelsFromRevit and UpData
        /// dereference it, so Initialize and UpData need a composed instance.
        /// </summary>
        [Import]
public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        [Import]
public IComponentGroupManager GroupManager
        {
            get { return _groupManager; }
            set { _groupManager = value; }
        }

        /// <summary>
        /// The private setter means only the constructor assigns the collection, so the
        /// CollectionChanged subscription made there stays attached to the live collection.
        /// </summary>
        public ObservableCollection<TimeManagerDataViewModel> TimeManagerDataViewModels
        {
            get { return _timeManagerDataViewModels; }
            private set { _timeManagerDataViewModels = value; }
        }

        public IList<ModelInstance> AddWindowComponentSet
        {
            get { return _addWindowComponentSet; }
            set { _addWindowComponentSet = value; }
        }

        /// <summary>
        /// 时间管理实例列表视图
        /// </summary>
        public ListCollectionView View
        {
            get { return _view; }
            set
            {
                _view = value;
                RaisePropertyChanged("View");
            }
        }

        /// <summary>
        /// 甘特图数据
        /// </summary>
        public ChartData GanttData
        {
            get { return _ganttData; }
            set
            {
                _ganttData = value;
                RaisePropertyChanged("GanttData");
            }
        }

        /// <summary>
        /// 需隐藏的列名集
        /// </summary>
        public IList<string> HideColumns
        {
            get { return _hideColumns; }
            set
            {
                _hideColumns = value;
                RaisePropertyChanged("HideColumns");
            }
        }

        /// <summary>
        /// 已选择构件实例列表被选中索引
        /// </summary>
        public int SelectedInstanceSelectedIndex
        {
            get { return _selectedInstanceSelectedIndex; }
            set
            {
                _selectedInstanceSelectedIndex = value;
                RaisePropertyChanged("SelectedInstanceSelectedIndex");
            }
        }

        /// <summary>
        /// 时间数据列表被选中索引
        /// </summary>
        public int TimeManagerSelectedIndex
        {
            get { return _timeManagerSelectedIndex; }
            set
            {
                _timeManagerSelectedIndex = value;
                // The setter notifies only the availability properties computed from the index, so
                // buttons bound to them re-evaluate.
                RaisePropertyChanged(new string[]
                {
            "CanDeleteRow",
            "CanHighLight",
            "CanMoveUp",
            "CanMoveDown"
                });
            }
        }

        /// <summary>
        /// 时间数据列表被选中对象
        /// </summary>
        public TimeManagerDataViewModel TimeManagerSelectItem
        {
            get { return _timeManagerSelectItem; }
            set
            {
                _timeManagerSelectItem = value;
                // Rebuilds the grouped component view for the newly selected stage before the
                // change notifications are raised. Setting null gives an empty view.
                SetSelectedComponentData();
                RaisePropertyChanged(new string[]
                {
            "TimeManagerSelectItem",
            "CanAdd"
                });
            }
        }

        /// <summary>
        /// 需重载默认样式
        /// </summary>
        public bool OverridesDefaultStyle
        {
            get
            {
                // True while the Gantt chart has no series. UpdateGanttData raises this property's
                // change each time it replaces GanttData.
                return GanttData.Children.Count == 0;
            }
        }


        /// <summary>
        /// 图标：增加
        /// </summary>
        public ImageSource AddIconSource
        {
            get { return UISetting.AddIconSource; }
        }

        /// <summary>
        /// 图标：删除
        /// </summary>
        public ImageSource DeleteIconSource
        {
            get { return UISetting.DeleteIconSource; }
        }

        /// <summary>
        /// 图标：高亮
        /// </summary>
        public ImageSource HighLightIconSource
        {
            get { return UISetting.HighLightIconSource; }
        }

        /// <summary>
        /// 图标：上移
        /// </summary>
        public ImageSource UpIconSource
        {
            get { return UISetting.UpIconSource; }
        }

        /// <summary>
        /// 图标：下移
        /// </summary>
        public ImageSource DownIconSource
        {
            get { return UISetting.DownIconSource; }
        }

        /// <summary>
        /// 图标：筛选列
        /// </summary>
        public ImageSource SelectColumnIconSource
        {
            get { return UISetting.SelectColumnIconSource; }
        }

        /// <summary>
        /// 图标：甘特图
        /// </summary>
        public ImageSource GanttIconSource
        {
            get { return UISetting.GanttIconSource; }
        }

        /// <summary>
        /// 图标：统计
        /// </summary>
        public ImageSource FloorInfoIconSource
        {
            get { return UISetting.FloorInfoIconSource; }
        }


        /// <summary>
        /// 时间管理窗口是否显示
        /// </summary>
        public Visibility TimeManagerVisibility
        {
            get { return _timeManagerVisibility; }
            set
            {
                _timeManagerVisibility = value;
                RaisePropertyChanged("TimeManagerVisibility");
            }
        }

        /// <summary>
        /// 添加窗口是否已被打开
        /// </summary>
        public bool CanTimeManagerWindow
        {
            get { return _canTimeManagerWindow; }
            set
            {
                _canTimeManagerWindow = value;
                RaisePropertyChanged("CanTimeManagerWindow");
            }
        }


        /// <summary>
        /// 删除一行的可用性
        /// </summary>
        public bool CanDeleteRow
        {
            get { return TimeManagerSelectedIndex >= 0; }
        }

        /// <summary>
        /// 高亮的可用性
        /// </summary>
        public bool CanHighLight
        {
            get { return TimeManagerSelectedIndex >= 0; }
        }

        /// <summary>
        /// 上移可用性
        /// </summary>
        public bool CanMoveUp
        {
            get { return TimeManagerSelectedIndex > 0; }
        }

        /// <summary>
        /// 下移可用性
        /// </summary>
        public bool CanMoveDown
        {
            get
            {
                bool canMoveDown = false;
                if (TimeManagerDataViewModels != null)
                {
                    // Example with 3 rows: index 2 gives 2 < 2, which is false, so the last row
                    // cannot move down; index 0 or 1 can. The null check covers calls made before
                    // the collection exists.
                    canMoveDown = (TimeManagerSelectedIndex >= 0 && TimeManagerSelectedIndex < TimeManagerDataViewModels.Count - 1);
                }
                return canMoveDown;
            }
        }

        /// <summary>
        /// 添加的可用性
        /// </summary>
        public bool CanAdd
        {
            get { return TimeManagerSelectedIndex >= 0; }
        }

        /// <summary>
        /// 甘特图的可用性
        /// </summary>
        public bool CanGantt
        {
            // Re-notified from TimeManagerCollectionChanged whenever rows are added, removed,
            // moved or cleared.
            get { return TimeManagerDataViewModels.Count != 0; }
        }

        /// <summary>
        /// 删除构件实例的可用性
        /// </summary>
        public bool CanSelectedInstanceDelete
        {
            get { return _canSelectedInstanceDelete; }
            set
            {
                _canSelectedInstanceDelete = value;
                RaisePropertyChanged("CanSelectedInstanceDelete");
            }
        }

        /// <summary>
        /// 统计和动画的可用性
        /// </summary>
        public bool CanStatisticsAndAnimation
        {
            get
            {
                // Shares the count condition of CanGantt and is refreshed by the same collection
                // handler.
                return TimeManagerDataViewModels.Count > 0;
            }
        }


        /// <summary>
        /// 增加行命令
        /// </summary>
        public DelegateCommand AddRowCommand { get; set; }

        /// <summary>
        /// 删除行命令
        /// </summary>
        public DelegateCommand DeleteRowCommand { get; set; }

        /// <summary>
        /// 根据选择确定信息命令
        /// </summary>
        public DelegateCommand SelectCommand { get; set; }

        /// <summary>
        /// 上移命令
        /// </summary>
        public DelegateCommand MoveUpCommand { get; set; }

        /// <summary>
        /// 下移命令
        /// </summary>
        public DelegateCommand MoveDownCommand { get; set; }

        /// <summary>
        /// 增加构件、实例命令
        /// </summary>
        public DelegateCommand AddCommand { get; set; }

        /// <summary>
        /// 筛选列命令
        /// </summary>
        public DelegateCommand<Window> SelectColumnCommand { get; set; }

        /// <summary>
        /// 构件实例高亮命令
        /// </summary>
        public DelegateCommand HighLightCommand { get; set; }

        /// <summary>
        /// 确定命令
        /// </summary>
        public DelegateCommand<Window> SureCommand { get; set; }

        /// <summary>
        /// 取消命令
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; set; }

        /// <summary>
        /// 添加构件实例列表鼠标点击命令
        /// </summary>
        public DelegateCommand<object> SelectedInstanceMouseClickCommand { get; set; }

        /// <summary>
        /// 已选实例删除命令
        /// </summary>
        public DelegateCommand<object> SelectedInstanceDeleteCommand { get; set; }
        
        /// <summary>
        /// 统计命令
        /// </summary>
        public DelegateCommand StatisticsCommand { get; set; }

        /// <summary>
        /// 动画命令
        /// </summary>
        public DelegateCommand AnimationCommand { get; set; }

        /// <summary>
        /// 时间管理窗口实例化
        /// </summary>
        public TimeManagerWindowViewModel()
        {
            // The collection is created before its handler is attached, and it is never replaced
            // afterward.
            this.TimeManagerDataViewModels = new ObservableCollection<TimeManagerDataViewModel>();
            this.TimeManagerDataViewModels.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.TimeManagerCollectionChanged);
            this.AddRowCommand = new DelegateCommand(new Action(this.AddRowCommandExecute));
            this.DeleteRowCommand = new DelegateCommand(new Action(this.DeleteRowCommandExecute));
            this.SelectCommand = new DelegateCommand(new Action(this.SelectCommandExecute));
            this.MoveUpCommand = new DelegateCommand(new Action(this.MoveUpCommandExecute));
            this.MoveDownCommand = new DelegateCommand(new Action(this.MoveDownCommandExecute));
            this.AddCommand = new DelegateCommand(new Action(this.AddCommandExecute));
            this.SelectColumnCommand = new DelegateCommand<Window>(new Action<Window>(this.SelectColumnCommandExecute));
            this.HighLightCommand = new DelegateCommand(new Action(this.HighLightCommandExecute));
            this.SureCommand = new DelegateCommand<Window>(new Action<Window>(this.SureCommandExecute));
            // Cancel closes the window without calling UpData, so row edits are not written to the
            // model.
            Action<Window> action = delegate(Window window)
            {
                window.Close();
            };
            this.CancelCommand = new DelegateCommand<Window>(action);
            this.SelectedInstanceDeleteCommand = new DelegateCommand<object>(new Action<object>(this.SelectedInstanceDeleteCommandExecute));
            this.SelectedInstanceMouseClickCommand = new DelegateCommand<object>(new Action<object>(this.SelectedInstanceMouseClickCommandExecute));
            this.StatisticsCommand = new DelegateCommand(new Action(this.StatisticsCommandExecute));
            this.AnimationCommand = new DelegateCommand(new Action(this.AnimationCommandExecute));
        }


        /// <summary>
        /// 添加行命令执行
        /// </summary>
        public void AddRowCommandExecute()
        {
            string newName = this.GetNewName();
            TimeManagerDataViewModel timeManagerDataViewModel;
            timeManagerDataViewModel = new TimeManagerDataViewModel
            {
                Name = newName
            };
            // Subscribing lets edits to the new row's fields rebuild the Gantt chart. The Add
            // below raises CollectionChanged, which rebuilds it too. The new row is not selected
            // here.
            timeManagerDataViewModel.PropertyChanged += new PropertyChangedEventHandler(this.TimeManagerDataViewModelPropertyChanged);
            this.TimeManagerDataViewModels.Add(timeManagerDataViewModel);
        }

        /// <summary>
        /// 获取建议新名称
        /// </summary>
        /// <returns></returns>
        private string GetNewName()
        {
            // Scans every stage named with the "阶段" prefix followed by a number, keeps the largest
            // number, and returns that number plus one after the prefix.
            var largestNumber = 0;
            foreach (TimeManagerDataViewModel stage in TimeManagerDataViewModels)
            {
                int stageNumber;
               
                if (!string.IsNullOrEmpty(stage.Name))
                {
                    // The text after the prefix is trimmed before parsing. Example: rows "阶段1",
                    // "阶段 3" and "Foo" give 1 and 3 ("Foo" is skipped), so the result is "阶段4".
                    // With no rows, or no matching names, the result is "阶段1".
                    if (stage.Name.StartsWith("阶段") && int.TryParse(stage.Name.Substring("阶段".Length).Trim(), out stageNumber))
                    {
                        if (stageNumber > largestNumber)
                        {
                            largestNumber = stageNumber;
                        }
                    }
                }
            }
            largestNumber++;
            return string.Format("{0}{1}", "阶段", largestNumber);
        }

        /// <summary>
        /// 删除行命令执行
        /// </summary>
        public void DeleteRowCommandExecute()
        {
            if (TimeManagerSelectItem != null)
            {
                // Detaches the handler before removal so the removed row no longer triggers chart
                // rebuilds.
                TimeManagerSelectItem.PropertyChanged -= new PropertyChangedEventHandler(this.TimeManagerDataViewModelPropertyChanged);
                this.TimeManagerDataViewModels.Remove(TimeManagerSelectItem);
                this.UpdateGanttData();
            }
        }

        /// <summary>
        /// 根据选择确定信息命令执行
        /// </summary>
        private void SelectCommandExecute()
        {
            // The window is hidden while the user picks in Revit, and it is shown again after the
            // try block whatever happens.
            this.TimeManagerVisibility = Visibility.Collapsed;
            try
            {
                RevitAPIUtils.SelectionClear(this.UiDoc.Selection);
                this.UiDoc.RefreshActiveView();
                // A cancelled pick throws. The empty catch then skips the reassignment below, so
                // the selected stage keeps its previous components.
                IList<Autodesk.Revit.DB.Reference> pickedReferences = this.UiDoc.Selection.PickObjects(ObjectType.Element, "请选择构件");
                List<ModelInstance> selectedInstances = new List<ModelInstance>();
                if (pickedReferences != null)
                {
                    foreach (Reference pickedReference in pickedReferences)
                    {
                        Element element = this.UiDoc.Document.GetElement(pickedReference);
                        if (element != null)
                        {
                            // Picked elements that do not map to a ModelInstance are skipped
                            // silently.
                            ModelInstance modelInstance = this.RevitModelManager.ActiveRevitModel.ModelComponentManager.GetModelInstance(RvtWrapperUtils.WapperElement(element));
                            if (modelInstance != null)
                            {
                                selectedInstances.Add(modelInstance);
                            }
                        }
                    }
                }
                // Moves the picked instances into the selected stage and then rebuilds the
                // component view for it.
                this.SetSelectComponent(selectedInstances);
                this.SetSelectedComponentData();
            }
            catch (Exception)
            {
            }
            this.TimeManagerVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 设置选定的构件
        /// </summary>
        /// <param name="componentInstances"></param>
        public void SetSelectComponent(IList<ModelInstance> componentInstances)
        {
            // Requires TimeManagerSelectItem to be set. Empty or null input only clears the
            // selected stage and leaves the other stages untouched.
            if (componentInstances == null || componentInstances.Count == 0)
            {
                this.TimeManagerSelectItem.ComponentList.Clear();
                return;
            }
            // Copies the input first, because the selected stage's list is cleared next. This
            // keeps the input intact even when the caller passed that same list.
            IList<ModelInstance> instances = componentInstances.ToList<ModelInstance>();
            this.TimeManagerSelectItem.ComponentList.Clear();
            foreach (ModelInstance instance in instances)
            {
                if (instance != null)
                {
                    // Any slot in any stage holding the same RvtId is set to null rather than
                    // removed, so the index loop stays valid. Example: stage A holds [x, y], and
                    // selecting x for stage B leaves A as [null, y] until the second pass.
                    foreach (TimeManagerDataViewModel stage in this.TimeManagerDataViewModels)
                    {
                        for (int i = 0; i < stage.ComponentList.Count; i++)
                        {
                            ModelInstance modelInstance = stage.ComponentList[i];
                            if (modelInstance != null && modelInstance.RvtId.Equals(instance.RvtId))
                            {
                                stage.ComponentList[i] = null;
                            }
                        }
                    }
                    this.TimeManagerSelectItem.ComponentList.Add(instance);
                }
            }
            // Second pass compacts the other stages by dropping the null slots left above. Stages
            // are matched by reference, so a stage sharing the selected name is still compacted.
            foreach (TimeManagerDataViewModel stage in this.TimeManagerDataViewModels)
            {
                if (!object.ReferenceEquals(stage, this.TimeManagerSelectItem))
                {
                    // Survivors keep their order. Clearing and re-adding keeps the same
                    // ComponentList object instead of swapping in a new one. In the example above,
                    // A becomes [y].
                    IList<ModelInstance> remainingInstances = new List<ModelInstance>(stage.ComponentList.Where(modelInstance => modelInstance != null));
                    stage.ComponentList.Clear();
                    foreach (ModelInstance instance in remainingInstances)
                    {
                        stage.ComponentList.Add(instance);
                    }
                }
            }
        }

        /// <summary>
        /// 上移命令执行
        /// </summary>
        private void MoveUpCommandExecute()
        {
            // Relies on CanMoveUp to guarantee an index above 0. Example: index 2 moves to 1. Move
            // raises CollectionChanged, which refreshes the availability properties and the chart.
            this.TimeManagerDataViewModels.Move(this.TimeManagerSelectedIndex, this.TimeManagerSelectedIndex - 1);
        }

        /// <summary>
        /// 下移命令执行
        /// </summary>
        private void MoveDownCommandExecute()
        {
            // Relies on CanMoveDown to guarantee the row is not the last one.
            this.TimeManagerDataViewModels.Move(this.TimeManagerSelectedIndex, this.TimeManagerSelectedIndex + 1);
        }

        /// <summary>
        /// 增加构件、实例命令执行
        /// </summary>
        public void AddCommandExecute()
        {
            // Resolves the add window from the MEF container and seeds its tree with the selected
            // stage's component list. The window is shown modelessly, and CanTimeManagerWindow is
            // set false while it is open.
            AddComponentWindow addComponentWindow = MefContainer.Container.GetExportedValue<AddComponentWindow>();
            AddComponentWindowViewModel viewModel = addComponentWindow.ViewModel;
            if (viewModel != null)
            {
                viewModel.InitializeTree(this.TimeManagerSelectItem.ComponentList);
                this.CanTimeManagerWindow = false;
                addComponentWindow.Show();
            }
        }


        /// <summary>
        /// 筛选列命令执行
        /// </summary>
        /// <param name="window"></param>
        public void SelectColumnCommandExecute(Window window)
        {
            // Builds the column list from the window's grid. Only a true dialog result replaces
            // HideColumns, with the names of the columns left unchecked. Cancelling keeps the
            // previous set.
            SelectColumn selectColumn = MefContainer.Container.GetExportedValue<SelectColumn>();
            TimeManagerWindow timeManagerWindow = window as TimeManagerWindow;
            if (timeManagerWindow == null)
            {
                return;
            }
            SelectColumnWindowViewModel viewModel = selectColumn.ViewModel;
            viewModel.InitTreeDataList(timeManagerWindow.TimeFlexGrid.Columns);
            bool? dialogResult = selectColumn.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                List<string> hiddenColumns = new List<string>();
                foreach (SelectColumnListBoxViewModel column in viewModel.ListBoxViewModels)
                {
                    if (!column.IsCheck)
                    {
                        hiddenColumns.Add(column.Name);
                    }
                }
                this.HideColumns = hiddenColumns;
            }
        }

        /// <summary>
        /// 构件实例高亮
        /// </summary>
        public void HighLightCommandExecute()
        {
          // Only records the request. Run clears the Revit selection and selects the stage's
          // elements on the next Idling call.
          this.IdingEventEnum = IdingEventEnum.HighLight;
          this.HighLightEnum = HighLightEnum.HighLightSelectItemInstances;
        }

        /// <summary>
        /// Idling事件开始执行方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Run(object sender, IdlingEventArgs e)
        {
            // Run does nothing unless the sender is a UIApplication.
            UIApplication uIApplication = sender as UIApplication;
            if (uIApplication != null)
            {
                this.UiDoc = uIApplication.ActiveUIDocument;
                IdingEventEnum value = this.IdingEventEnum;
                if (value != IdingEventEnum.HighLight)
                {
                    if (value == IdingEventEnum.Statistics)
                    {
                        // The flag is reset before the window opens, so the window opens only once
                        // per request. The Closed handler shows this window again, since
                        // StatisticsCommandExecute hid it.
                        this.IdingEventEnum = IdingEventEnum.Null;
                        StatisticsMainWindow exportedValue = MefContainer.Container.GetExportedValue<StatisticsMainWindow>();
                        exportedValue.UiAppInitialize(uIApplication);
                        exportedValue.StatisticsPartsWithoutCalculation(true, this._statisticsSelectedComponentInstanceList.ToList<ModelInstance>(), new Action(exportedValue.Show));
                        exportedValue.Closed += delegate(object a, EventArgs b)
                        {
                            this.TimeManagerVisibility = Visibility.Visible;
                        };
                        return;
                    }
                    if (value == IdingEventEnum.Animation)
                    {
                        // The flag is not reset here, so AnimationDeal runs on every Idling call
                        // while Animation is set.
                        this._animationWindowModel.AnimationDeal(sender, e);
                        return;
                    }
                    // Null and any other value make this Idling call a no-op.
                    if (value != IdingEventEnum.RemoveIdingEvent)
                    {
                        return;
                    }
                    // Unsubscribes Run, so no further flags are handled until Initialize
                    // subscribes it again. The selection is also cleared and the view refreshed.
                    this.IdingEventEnum = IdingEventEnum.Null;
                    uIApplication.Idling -= new EventHandler<IdlingEventArgs>(this.Run);
                    RevitAPIUtils.SelectionClear(this.UiDoc.Selection);
                    this.UiDoc.RefreshActiveView();
                }
                else
                {
                    // The HighLight flag is consumed first. Each case then resets HighLightEnum
                    // and highlights its own list. NoHighLight falls through without touching the
                    // selection.
                    this.IdingEventEnum = IdingEventEnum.Null;

                    switch (this.HighLightEnum)
                    {
                        case HighLightEnum.HighLightAddInstances:
                            this.HighLightEnum = HighLightEnum.NoHighLight;
                            this.AddInstancesHighLight(this.AddWindowComponentSet);
                            return;

                        case HighLightEnum.HighLightSelectdInstances:
                            this.HighLightEnum = HighLightEnum.NoHighLight;
                            this.AddInstancesHighLight(this._selectedComponentInstanceList);
                            return;

                        case HighLightEnum.HighLightSelectItemInstances:
                            this.HighLightEnum = HighLightEnum.NoHighLight;
                            if (this.TimeManagerSelectItem == null)
                            {
                                // With no stage selected, the Revit selection is only cleared.
                                RevitAPIUtils.SelectionClear(this.UiDoc.Selection);
                                return;
                            }
                            this.AddInstancesHighLight(this.TimeManagerSelectItem.ComponentList);
                            return;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 执行实例高亮
        /// </summary>
        /// <param name="modelInstancesList"></param>
        private void AddInstancesHighLight(IEnumerable<ModelInstance> modelInstancesList)
        {
            // Clears the Revit selection, gathers every listed instance whose RvtId still resolves
            // to an element (Document.GetElement returns null otherwise), and selects them inside
            // a transaction. An empty list leaves the selection cleared.
            RevitAPIUtils.SelectionClear(this.UiDoc.Selection);
            using (Transaction transaction = new Transaction(this.UiDoc.Document, "高亮"))
            {
                transaction.Start();
                ICollection<Element> ids = new Collection<Element>();
                foreach (ModelInstance instance in modelInstancesList)
                {
                    Element element = this.UiDoc.Document.GetElement(instance.RvtId);
                    if (element != null)
                    {
                        ids.Add(element);
                    }
                }
                RevitAPIUtils.SelectionAdd(this.UiDoc.Selection, ids);
                transaction.Commit();
                this.UiDoc.RefreshActiveView();
            }
        }

        /// <summary>
        /// 确定命令执行
        /// </summary>
        /// <param name="window"></param>
        private void SureCommandExecute(Window window)
        {
            // The window closes only when UpData succeeds. On failure, JuageData has already shown
            // a message and the dialog stays open.
            if (this.UpData())
            {
                window.Close();
            }
        }

        /// <summary>
        /// 构件实例删除命令执行
        /// </summary>
        /// <param name="selectedItems"></param>
        private void SelectedInstanceDeleteCommandExecute(object selectedItems)
        {
            // After OK, each selected grid row's instance is removed from the current stage and
            // the view is rebuilt. The remembered instance list is then emptied and a highlight of
            // it is queued, which clears the Revit selection on the next Idling call.
            MessageBoxResult messageBoxResult = MessageBox.Show("确认要删除选中构件实例吗？", "时间管理", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (messageBoxResult == MessageBoxResult.OK)
            {
                System.Collections.IList selectedRows = selectedItems as System.Collections.IList;
                if (selectedRows == null)
                {
                    return;
                }
                foreach (object row in selectedRows)
                {
                    SelectedComponentViewModel selectedComponentViewModel = row as SelectedComponentViewModel;
                    if (selectedComponentViewModel != null)
                    {
                        this.TimeManagerSelectItem.ComponentList.Remove(selectedComponentViewModel.ComponentInstance);
                    }
                }
                this.SetSelectedComponentData();
                this._selectedComponentInstanceList.Clear();
                this.IdingEventEnum = IdingEventEnum.HighLight;
                this.HighLightEnum = HighLightEnum.HighLightSelectdInstances;
            }
        }

        /// <summary>
        /// 设置选择构件数据
        /// </summary>
        public void SetSelectedComponentData()
        {
            // Each call starts from a new list. Instances whose type id has no ComponentClass in
            // GroupManager stay in the stage but are left out of the view.
            this._selectedComponentViewModelList = new List<SelectedComponentViewModel>();
            if (this.TimeManagerSelectItem == null)
            {
                this.ViewAndGroupInitialize();
                return;
            }
            foreach (ModelInstance instance in this.TimeManagerSelectItem.ComponentList)
            {
                SelectedComponentViewModel selectedComponentViewModel;
                selectedComponentViewModel = new SelectedComponentViewModel();
                ComponentClass component = this.GroupManager.GetComponent(instance.ComponentDef.TypeId);
                if (component != null)
                {
                    selectedComponentViewModel.ComponentClassName = component.Name;
                    selectedComponentViewModel.ComponentGroupName = this.GroupManager.GetGroup(component.GroupId).GroupName;
                    selectedComponentViewModel.ComponentInstance = instance;
                    ComponentProperty property = this.RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance, CommonBuiltInInstanceProperties.InstanceName, true);
                    if (property != null)
                    {
                        // The instance name comes from the built-in name property.
                        selectedComponentViewModel.ComponentInstanceName = property.Text;
                    }
                    // An empty name is replaced with a placeholder label.
                    if (selectedComponentViewModel.ComponentInstanceName.Equals(string.Empty))
                    {
                        selectedComponentViewModel.ComponentInstanceName = "（无名字）";
                    }
                    this._selectedComponentViewModelList.Add(selectedComponentViewModel);
                }
            }
            this.ViewAndGroupInitialize();
        }

        /// <summary>
        /// 视图和组初始化
        /// </summary>
        private void ViewAndGroupInitialize()
        {
            // Groups the rows first by component class name and then by group name. Resetting the
            // selection state afterwards stops an old selection from pointing into the replaced
            // view.
            View = new ListCollectionView(this._selectedComponentViewModelList.ToList<SelectedComponentViewModel>())
            {
                GroupDescriptions = 
        {
            new PropertyGroupDescription("ComponentClassName"),
            new PropertyGroupDescription("ComponentGroupName")
        }
            };
            this.SelectedInstanceSelectedIndex = -1;
            this.CanSelectedInstanceDelete = false;
        }

        /// <summary>
        /// 构件实例列表鼠标点击命令执行
        /// </summary>
        /// <param name="selectedItems"></param>
        private void SelectedInstanceMouseClickCommandExecute(object selectedItems)
        {
            System.Collections.IList selectedRows = selectedItems as System.Collections.IList;
            if (selectedRows != null)
            {
                // The delete button is enabled only when at least one row is selected. The
                // instance list is replaced by that selection.
                this.CanSelectedInstanceDelete = (selectedRows.Count != 0);
                this._selectedComponentInstanceList = new List<ModelInstance>();
                foreach (object row in selectedRows)
                {
                    SelectedComponentViewModel selectedComponentViewModel = row as SelectedComponentViewModel;
                    if (selectedComponentViewModel != null)
                    {
                        this._selectedComponentInstanceList.Add(selectedComponentViewModel.ComponentInstance);
                    }
                }
            }
            // A highlight is queued even when the argument is not a list. In that case the
            // previously remembered instances are highlighted again.
            this.IdingEventEnum = IdingEventEnum.HighLight;
            this.HighLightEnum = HighLightEnum.HighLightSelectdInstances;
        }

        /// <summary>
        /// 统计命令执行
        /// </summary>
        private void StatisticsCommandExecute()
        {
            // Offers every stage name in the statistics dialog. On OK, the components of each
            // stage whose name was chosen are gathered in row order; because the match is by name,
            // stages sharing a chosen name are all included. Stages with no components are
            // skipped.
            IEnumerable<string> source = (from a in this.TimeManagerDataViewModels
                                          select a.Name).ToList<string>();
            StatisticsByStage statisticsByStage = MefContainer.Container.GetExportedValue<StatisticsByStage>();
            StatisticsByStageWindowViewModel viewModel = statisticsByStage.ViewModel;
            if (viewModel == null)
            {
                return;
            }
            viewModel.InitData(source.ToList<string>());
            bool? dialogResult = statisticsByStage.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                source = viewModel.GetSelectedStage();
                this._statisticsSelectedComponentInstanceList = new List<ModelInstance>();
                foreach (TimeManagerDataViewModel stage in this.TimeManagerDataViewModels)
                {
                    if (source.Contains(stage.Name) && stage.ComponentList.Count != 0)
                    {
                        foreach (ModelInstance instance in stage.ComponentList)
                        {
                            this._statisticsSelectedComponentInstanceList.Add(instance);
                        }
                    }
                }
                // Run opens the statistics window on the next Idling call and shows this window
                // again when that window closes.
                this.IdingEventEnum = IdingEventEnum.Statistics;
                this.TimeManagerVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 动画命令执行
        /// </summary>
        private void AnimationCommandExecute()
        {
            //判断视图类型
            if (!this.UiDoc.ActiveView.ViewType.Equals(ViewType.ThreeD))
            {
                // Animation is only offered in a 3D view.
                MessageBox.Show("请切换到三维视图", "时间管理", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            //判断是否有实例
            bool hasInstances = this.TimeManagerDataViewModels.Any((TimeManagerDataViewModel a) => a.ComponentList.Count > 0);
            if (!hasInstances)
            {
                MessageBox.Show("没有实例数据", "时间管理", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Hides this window and starts a modeless animation window with UiApp. The Closed
            // handler makes this window visible again.
            this.TimeManagerVisibility = Visibility.Collapsed;
            AnimationWindow animationWindow = MefContainer.Container.GetExportedValue<AnimationWindow>();
            this._animationWindowModel = animationWindow.ViewModel;
            this._animationWindowModel.Initialize(this.UiApp);
            animationWindow.Show();
            animationWindow.Closed += delegate(object a, EventArgs b)
            {
                this.TimeManagerVisibility = Visibility.Visible;
            };
        }

        /// <summary>
        /// 时间管理更改执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TimeManagerCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Notifies every availability property that depends on the row count, then rebuilds
            // the chart. This runs for adds, removes, moves and clears alike.
            this.RaisePropertyChanged(new string[]
            {
        "CanTimeManagerWindow",
        "CanGantt",
        "CanStatisticsAndAnimation",
        "CanMoveDown"
            });
            this.UpdateGanttData();
        }

        /// <summary>
        /// 时间管理内属性更改执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeManagerDataViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change except "State" rebuilds the chart. For example, editing a
            // row's Name or ScheduleEnd redraws it.
            if (!e.PropertyName.Equals("State"))
            {
                this.UpdateGanttData();
            }
        }

        /// <summary>
        /// 初始化时间管理窗口视图模型
        /// </summary>
        public void Initialize(UIApplication uiApplication)
        {
            // Order matters: rows are loaded through the imported RevitModelManager, UiDoc is set
            // before Run is subscribed, and JudgeSelectedComponent reads UiDoc last.
            this.IdingEventEnum = IdingEventEnum.Null;
            this.GetTimeManagerDataViewModelsFromRevit();
            this.UiApp = uiApplication;
            this.UiDoc = uiApplication.ActiveUIDocument;
            uiApplication.Idling += new EventHandler<IdlingEventArgs>(this.Run);
            this.JudgeSelectedComponent();
        }
        /// <summary>
        /// 若当前已有构件被选中，询问是否将其放入新增的阶段
        /// </summary>
        private void JudgeSelectedComponent()
        {
            // Returns at once if Revit has no selection. Otherwise it asks whether to use the
            // selection, hiding this window while the message box is open.
            var uiDoc = this.UiDoc;
            var selection = uiDoc.Selection;
            var ids = selection.GetElementIds();
            if (ids.Count == 0)
            {
                return;
            }
            this.TimeManagerVisibility = Visibility.Hidden;
            MessageBoxResult messageBoxResult = MessageBox.Show("发现有构件被选中，是否需要放入时间管理？", "时间管理", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            this.TimeManagerVisibility = Visibility.Visible;
            if (messageBoxResult != MessageBoxResult.Yes)
            {
                return;
            }

            var componentInstances = new List<ModelInstance>();
            // On Yes, a new stage row is appended and selected; setting TimeManagerSelectItem
            // builds its still-empty view.
            this.AddRowCommandExecute();
            this.TimeManagerSelectItem = this.TimeManagerDataViewModels[this.TimeManagerDataViewModels.Count - 1];

            // Element ids are mapped through the container's IRevitModelManager. Unknown elements
            // and unmapped instances are skipped before the instances are moved into the new
            // stage.
            IRevitModelManager revitModelManager =
                MefContainer.Container.GetExportedValue<IRevitModelManager>();
            foreach (var eId in ids)
            {
                var e = uiDoc.Document.GetElement(eId);
                if (e == null)
                {
                    continue;
                }
                var instance = revitModelManager.ActiveRevitModel.ModelComponentManager.GetModelInstance(RvtWrapperUtils.WapperElement(e));
                if (instance == null)
                {
                    continue;
                }
                componentInstances.Add(instance);
            }

            this.SetSelectComponent(componentInstances);
            this.SetSelectedComponentData();
        }
        
        /// <summary>
        /// 更新时间管理界面数据
        /// </summary>
        private void GetTimeManagerDataViewModelsFromRevit()
        {
            //移除原有的
            if (this.TimeManagerDataViewModels.Count != 0)
            { 
                // Clear raises a Reset change, which also rebuilds the chart.
                this.TimeManagerDataViewModels.Clear();
            }

            var comTime = RevitModelManager.ActiveRevitModel.ComponentTimeManager.ComponentTimes;
            foreach (ComponentTime configTimer in comTime)
            {
                // Each stored ComponentTime becomes one row, kept in stored order. The row's
                // handler is attached after its components are added.
                var dataViewModel = new TimeManagerDataViewModel(configTimer.Name,configTimer.ScheduleStart,configTimer.ScheduleEnd,configTimer.RealStart,configTimer.RealEnd);
                foreach (ModelInstance instance in configTimer.GetComponentInstances())
                {
                    dataViewModel.ComponentList.Add(instance);
                }
                dataViewModel.PropertyChanged += TimeManagerDataViewModelPropertyChanged;
                this.TimeManagerDataViewModels.Add(dataViewModel);
            }

            this.UpdateGanttData();
        }

        /// <summary>
        /// 更新甘特图数据
        /// </summary>
        private void UpdateGanttData()
        {
            // Builds a fresh GanttViewModel from all rows on each call and publishes its data.
            // OverridesDefaultStyle is then re-notified because it reads GanttData.
            var datViewModel = new GanttViewModel();
            datViewModel.InitGanttData(this.TimeManagerDataViewModels);
            GanttData = datViewModel.GanttData;
            RaisePropertyChanged("OverridesDefaultStyle");
        }
        
        /// <summary>
        /// 更新软件中的时间管理数据
        /// </summary>
        /// <returns></returns>
        public bool UpData()
        {
            // Writes nothing unless validation passes. It then clears every stored component time
            // and recreates one per row, in row order, with its dates and components. This
            // replaces the stored stages rather than merging with them.
            if (this.JuageData())
            {
                RevitModelManager.ActiveRevitModel.ComponentTimeManager.ClearComponentTime();

                foreach (TimeManagerDataViewModel dataViewModel in TimeManagerDataViewModels)
                {
                    ComponentTime targetComponentTime = RevitModelManager.ActiveRevitModel.ComponentTimeManager.CreateComponentTime();

                    targetComponentTime.Name = dataViewModel.Name;
                    targetComponentTime.ScheduleStart = dataViewModel.ScheduleStart;
                    targetComponentTime.ScheduleEnd = dataViewModel.ScheduleEnd;
                    targetComponentTime.RealStart = dataViewModel.RealStart;
                    targetComponentTime.RealEnd = dataViewModel.RealEnd;

                    foreach (ModelInstance modelInstance in dataViewModel.ComponentList)
                    {
                        targetComponentTime.AddComponent(modelInstance);
                    }
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 判断阶段和实例数据
        /// </summary>
        /// <returns></returns>
        private bool JuageData()
        {
            // namesAreUnique tracks unique stage names, noStageIsEmpty tracks that every stage has at least one
            // element. Each flag, once false, stays false and skips its own check.
            bool namesAreUnique = true;
            bool noStageIsEmpty = true;
            foreach (TimeManagerDataViewModel dataViewModel in TimeManagerDataViewModels)
            {
                if (dataViewModel == null)
                {
                    continue;
                }
                if (noStageIsEmpty)
                {
                    if (dataViewModel.ComponentList.Count == 0)
                    {
                        noStageIsEmpty = false;
                    }
                }
                if (namesAreUnique)
                {
                    // Counts every row whose Name equals this row's name with case-sensitive
                    // Equals, including the row itself. Example: names A, B, A give 2 at the first
                    // A, so the flag turns false.
                    var list = TimeManagerDataViewModels.Where(i => i.Name.Equals(dataViewModel.Name)).ToList();
                    if (list.Count != 1)
                    {
                        namesAreUnique = false;
                    }
                }
                // The loop stops early only once both flags are false, because no further row can
                // change the result after that.
                if (noStageIsEmpty || namesAreUnique)
                {
                    continue;
                }
                break;
            }
            if (!noStageIsEmpty || !namesAreUnique)
            {
                string message;
                // Chooses one combined message or one specific message, then reports failure so
                // UpData writes nothing.
                if (!noStageIsEmpty && !namesAreUnique)
                {
                    message = "存在阶段重名和空阶段";
                }
                else
                {
                    message = (!noStageIsEmpty) ? "存在空阶段" : "存在阶段重名";
                }
                MessageBox.Show(message, "时间管理");
                return false;
            }
            return true;
        }
        
    }
}
