/*
 * Backs a plan-management panel inside a Revit add-in, exported through MEF as one shared
 * instance. It keeps an observable list of plan rows, the selected row and its index, Gantt chart
 * data and a context-menu tree used to filter elements. The constructor only wires commands to
 * private handlers, so InitDatas must run before any handler, because it sets the UI application,
 * model manager, selection manager, animation view model and menu items that the handlers read.
 * The view must also set OwnerControl, since adding rows, refreshing totals and resetting the
 * Gantt write to its grid and status text. Row edits flow back through OnPlanPropertyChanged,
 * which recomputes the total.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

using BriraLin.RAC.Core.Core.Property;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.Convert.Converters;
using BriraLin.RAC.UserInterfaces.UI.SmartColumns.ViewModels;
using BriraLin.RAC.Core.DB.Property.ZaoJia;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Interface;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.Odata.Logic;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Visitors;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.Selection.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Views;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Service;
using BriraLin.RAC.UserInterfaces.UI.GeneralView.Services;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    /// <summary>
    /// 任务管理ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ManagePlansControlViewModel : NotificationObject
    {
        #region Override
        /// <summary>
        /// 构造
        /// </summary>
        public ManagePlansControlViewModel()
        {
            // Created here so ExportIsEnabled and the handlers can read Count before any plan is
            // loaded.
            PlanDataViewModels = new ObservableCollection<UserPlanViewModelData>();
            AddPlanCommand = new DelegateCommand(AddPlan);
            DeletePlanCommand = new DelegateCommand(DeletePlan);
            // Both move commands hand over the selected row; ApplyPlanOperation picks the
            // direction from that row's PlanningModelType, not from which command fired.
            MoveUpCommand = new DelegateCommand(() => ApplyPlanOperation(SelectedItemPlanData));
            MoveDownCommand = new DelegateCommand(() => ApplyPlanOperation(SelectedItemPlanData));
            // The command parameter is not read; the selected row is passed instead.
            ShowSelectedComponentsCommand= new DelegateCommand<UserPlanViewModelData>(plan => ApplyPlanOperation(SelectedItemPlanData));
            AttachSelectedComponentsCommand = new DelegateCommand(AttachSelectedComponents);
            SelectColumnsCommand = new DelegateCommand<ManagePlansControl>(SelectColumns);
            ContextMenuClickCommand = new DelegateCommand<ChoiceSetTreeViewModelData>(OnContextMenuClick);

        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitDatas(Autodesk.Revit.UI.UIApplication uiApplication)
        {
            // Stored first because the following lines read the active document through it.
            this.UiApplication = uiApplication;
            this.RevitModelManager = new RevitModelManager();
            // Resolved from ObjectContainer with a filter predicate, replacing whatever the Import
            // attribute supplied.
            this.SelectionManager = ObjectContainer.Current.Resolve<SelectionManager>(ChoiceSetTreeViewModelData.IsElementWithScheduleReferences);
            // Taken once from the view active at initialisation; nothing in this class updates it
            // later.
            this.SelectionManager.OwnerView = uiApplication.ActiveUIDocument.Document.ActiveView;
            AnimationControlViewModel = new AnimationControlViewModel();
            // Whenever the animation view changes page, the four button-enable properties are
            // re-raised so bound buttons re-query them.
            AnimationControlViewModel.AddViewOfPageChangedListener(RaiseButtonStates);

            // Built last; PrepareBillsSelector later reads the first item of this menu.
            InitContextMenuItems();

        }

        /// <summary>
        /// 修改list数据
        /// </summary>
        public void RaiseContextMenuItems()
        {
            // Any exception thrown by a bound handler during notification is swallowed here.
            try
            {
                RaisePropertyChanged("ContextMenuItems");
            }
            catch { }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
           
        }
        #endregion

        #region Property

        /// <summary>
        /// Also assigned in InitDatas, which overrides any imported value.
        /// </summary>
        [Import]
        SelectionManager SelectionManager { get; set; }
        /// <summary>
        /// RevitModelManager
        /// </summary>
        [Import]
        IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Created in InitDatas; RefreshAnimation and ApplyPlanOperation write to it, so they need
        /// InitDatas to have run.
        /// </summary>
        AnimationControlViewModel AnimationControlViewModel { get; set; }

        /// <summary>
        /// UiApp
        /// </summary>
        public UIApplication UiApplication { get; set; }
               
        /// <summary>
        /// Read through RevitModelManager on every access, so it is only usable after InitDatas.
        /// </summary>
        IPropertyManager PropertyManager { get { return RevitModelManager.RevitDbModel.PropertyManager; } }


        /// <summary>
        /// Set by the view; AddPlanData, RefreshTotalCost, ResetGantt, SelectColumns and the grid
        /// helpers dereference it.
        /// </summary>
        public ManagePlansControl OwnerControl { get; set; }
      
        /// <summary>
        /// 右键菜单
        /// </summary>
        public ObservableCollection<ChoiceSetTreeViewModelData> ContextMenuItems { get; set; }

        /// <summary>
        /// 列显示
        /// </summary>
        public IList<string> HideColumns { get; set; }

        /// <summary>
        /// 选中计划数据
        /// </summary>
        public UserPlanViewModelData SelectedItemPlanData { get; set; }

        /// <summary>
        /// 选中计划索引
        /// </summary>
        public int SelectedIndexPlanData { get; set; }
        /// <summary>
        /// 计划列表
        /// </summary>
        public ObservableCollection<UserPlanViewModelData> PlanDataViewModels { get; set; }

        /// <summary>
        /// 时标图数据
        /// </summary>
        public ChartData GanttData { get; set; }
   
        /// <summary>
        /// 删除计划按钮是否可用
        /// </summary>
        public bool DeletePlanButtonIsEnabled 
        {
            // These enable flags raise no change events themselves; RaiseButtonStates re-raises
            // them.
            get { return SelectedItemPlanData != null; }
        }

        /// <summary>
        /// 上移按钮可用
        /// </summary>
        public bool MoveUpButtonIsEnabled
        {
            get { return SelectedItemPlanData != null; }
        }
        /// <summary>
        /// 下移按钮可用
        /// </summary>
        public bool MoveDownButtonIsEnabled
        {
            get { return SelectedItemPlanData != null; }
        }
        /// <summary>
        /// 附加按钮可用
        /// </summary>
        public bool AttachButtonIsEnabled
        {
            get { return SelectedItemPlanData != null; }
        }
        /// <summary>
        /// 更新进度为实际量输出按钮可用
        /// </summary>
        public bool ExportIsEnabled
        {
            // Evaluated against the current row count each time a binding reads it.
            get { return PlanDataViewModels.Count>0; }
        }
        #endregion

        #region Command
        public DelegateCommand AddPlanCommand { get; set; }
        public DelegateCommand DeletePlanCommand { get; set; }
        public DelegateCommand MoveUpCommand { get; set; }
        public DelegateCommand MoveDownCommand { get; set; }

        public DelegateCommand<UserPlanViewModelData> ShowSelectedComponentsCommand { get; set; }        

        public DelegateCommand AttachSelectedComponentsCommand { get; set; }

        public DelegateCommand<ManagePlansControl> SelectColumnsCommand { get; set; }

        /// <summary>
        /// 覆盖全部任务
        /// </summary>
        public ICommand CoverAllTaskCommand { get; private set; }

        /// <summary>
        /// 覆盖相同任务
        /// </summary>
        public ICommand CoverSameTaskCommand { get; private set; }

        /// <summary>
        /// 添加到任务
        /// </summary>
        public ICommand AddToTaskCommand { get; private set; }

        /// <summary>
        /// 根据明细表输出实际量
        /// </summary>
        public ICommand ExportByScheduleCommand { get; private set; }

        public ICommand ExportByRealCommand { get; private set; }

        /// <summary>
        /// 右键菜单
        /// </summary>
        public DelegateCommand<ChoiceSetTreeViewModelData> ContextMenuClickCommand { get; set; }
        #endregion

        #region Private Function
        
        void AddPlan()
        {
            
        }

        string GetChoiceName()
        {
            return "";
        }

        void DeletePlan()
        {
            if (SelectedItemPlanData == null) return;

            // Runs CreateCoreChoiceSet through TransactionAgent against the Revit db model; the
            // returned model is converted on the next line.
            var coreChoiceSet = BriraLin.RAC.Core.TransactionAgent.DoTransactionRetModel(RevitModelManager.RevitDbModel, CreateCoreChoiceSet);
            // PrepareBillsSelector is passed as a callback; the cast throws if the returned data
            // is not a ChoiceSetTreeViewModelData.
            var userChoiceSet = (ChoiceSetTreeViewModelData)UserChoiceSetModel.GetChoiceSetTreeViewModelData(coreChoiceSet, PrepareBillsSelector);

            // With no rows yet, the converted set becomes the first plan and the method stops.
            if (this.PlanDataViewModels.Count == 0)
            {
                AddPlanData(userChoiceSet);
                return;
            }

            if (this.PlanDataViewModels.Count > 0)
            {
                // The first call clears every row and resets the Gantt; the second then sees Count
                // 0, meets its bounds check and returns.
                RemovePlans(true);
                RemovePlans(false);
            }

        }

        void CreateCoreChoiceSet()
        {
            // Only tree items whose IsChecked compares equal to true are kept.
            var checkedList = (SelectionManager.ViewModelDatas as ObservableCollection<ChoiceSetTreeViewModelData>).Where(i => i.IsChecked == true).ToList();
            // With nothing checked, a soft tip is shown and no query runs.
            if (checkedList.Count == 0)
            {
                tryTip.No_CheckElement(Tip.ViewType.SoftTip, Tip.MessageForm.Gantt, Tip.Title.SoftTip, null, 4150);
                return;
            }

            try
            {
                //查询所有构件
                string choiceName = GetChoiceName();
                // Builds the instance tree for the checked items at coarse detail level, passing
                // the two property logic selectors from GetChoiceSetPropertyLogic.
                var coreChoiceSet = ZaoJiaService.InstancesTree(UiApplication.Application, RevitModelManager.Document, choiceName, checkedList, GetChoiceSetPropertyLogic.CqC, GetChoiceSetPropertyLogic.CqD, Autodesk.Revit.DB.ViewDetailLevel.Coarse);

                // An empty result gets the same tip as having nothing checked.
                if (coreChoiceSet.Count == 0)
                {
                    tryTip.No_CheckElement(Tip.ViewType.SoftTip, Tip.MessageForm.Gantt, Tip.Title.SoftTip, null, 4150);
                    return;
                }
                //用于反射设置的构件Id属性
                PropertyManager.SetCoreChoiceSetPropertyIdByTitle(coreChoiceSet, Str.cUB());
                // Each call registers a property id on the set by its title; the last two titles
                // come from the active document's project settings.
                PropertyManager.SetCoreChoiceSetPropertyIdByTitle(coreChoiceSet, Str.cQC());
                PropertyManager.SetCoreChoiceSetPropertyIdByTitle(coreChoiceSet, Str.cRH());

                PropertyManager.SetCoreChoiceSetPropertyIdByTitle(coreChoiceSet, ProjectSetService.cF(UiApplication.ActiveUIDocument.Document));//预算版本
                PropertyManager.SetCoreChoiceSetPropertyIdByTitle(coreChoiceSet, ProjectSetService.cG(UiApplication.ActiveUIDocument.Document));//清单税金组
            }
            catch (Exception e)
            {
                // The error goes to NoticeHelper and a system-error tip, then the method returns
                // so nothing propagates to the transaction caller.
                NoticeHelper.txo(UiApplication.Application, e.Message);
                tryTip.No_CheckElement_SystemError(Tip.ViewType.SoftTip, Tip.MessageForm.Gantt, Tip.Title.SoftTip, string.Empty, onlyMessage: true, ex: e);
                return;
            }

        }

        void PrepareBillsSelector()
        {
            // Requires the first menu item to be a BillsSelectorToGanttViewModelData; the cast
            // throws otherwise.
            BillsSelectorToGanttViewModelData dataModel = (BillsSelectorToGanttViewModelData)ContextMenuItems
                .First();

            // Children at positions three, four and five are read as asking, management and tax
            // nodes, so at least six children are required; a child of another type becomes null
            // and fails on the next lines.
            var askingData = dataModel.OwnerChildrens.ElementAt(3) as BillsSelectorToGanttViewModelData;
            var managementData = dataModel.OwnerChildrens.ElementAt(4) as BillsSelectorToGanttViewModelData;
            var taxData = dataModel.OwnerChildrens.ElementAt(5) as BillsSelectorToGanttViewModelData;

            // Each lookup returns an id that is compared to InvalidElementId below; a flag is true
            // only when its id is valid.
            var askingId = PropertyManager.AcquireTextBillItemCategory(askingData.RevitModelGuid, askingData.DocumentSet, BillItemCategory.Asking, UiApplication.ActiveUIDocument.Document);
            var managementId = PropertyManager.AcquireTextBillItemCategory(managementData.RevitModelGuid, managementData.DocumentSet, BillItemCategory.Management, UiApplication.ActiveUIDocument.Document);
            var taxId = PropertyManager.AcquireTextBillItemCategory(taxData.RevitModelGuid, taxData.DocumentSet, BillItemCategory.Tax, UiApplication.ActiveUIDocument.Document);

            // All four nodes are checked before their property sources are set.
            dataModel.IsChecked = true;
            askingData.IsChecked = true;
            managementData.IsChecked = true;
            taxData.IsChecked = true;

            // Example: with a valid tax id and an invalid management id, this root source gets
            // ManagementCost false and TaxCost true.
            dataModel.SetPropertySource(new BillsSelectorPropertySource()
            {
                BudgetPrice = askingId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                ManagementCost = managementId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                TaxCost = taxId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true
            });
            askingData.SetPropertySource(new BillsSelectorPropertySource()
            {
                BudgetPrice = askingId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                ManagementCost = managementId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                TaxCost = taxId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true
            });
            // The management node never enables BudgetPrice.
            managementData.SetPropertySource(new BillsSelectorPropertySource()
            {
                BudgetPrice = false,
                ManagementCost = managementId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                TaxCost = taxId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true
            });
            // Both flags of the tax node follow taxId alone, so in the example above its
            // ManagementCost is true.
            taxData.SetPropertySource(new BillsSelectorPropertySource()
            {
                BudgetPrice = false,
                ManagementCost = taxId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true,
                TaxCost = taxId.Id.Equals(ElementId.InvalidElementId.IntegerValue) ? false : true
            });

            // Raised after every source is set so each node's menu rebinds to the final state.
            dataModel.RaiseContextMenuItems();
            askingData.RaiseContextMenuItems();
            managementData.RaiseContextMenuItems();
            taxData.RaiseContextMenuItems();
        }

        void AddPlanData(ChoiceSetTreeViewModelData revitElementContainer)
        {
            #region 构建并执行任务计划
            // Wraps the container in a new row, links it back to this view model, selects it and
            // appends it.
            var newPlan = new UserPlanViewModelData(revitElementContainer);
            // Any later property change on the row resets the Gantt and recomputes the total.
            newPlan.PropertyChanged += this.OnPlanPropertyChanged;

            newPlan.ManagerPlanViewModel = this;

            // Set before the row is added; this auto-property raises no change notification.
            SelectedItemPlanData = newPlan;

            PlanDataViewModels.Add(newPlan);

            #endregion

            #region 刷新view
            // Needs OwnerControl to be set; the grid rebuilds its context menu for the new row.
            OwnerControl.PlanDataGrid.RaiseContextMenuItems();
            #endregion
            // Hands the current list and this view model to the animation view model.
            RefreshAnimation();
        }

        string RemoveLineBreaks(string str)
        {
            // Strips carriage returns and line feeds: "a\r\nb" becomes "ab".
            var reStr = str.Replace("\r", "");
            return reStr.Replace("\n", "");
        }


        /// <summary>
        /// 右键菜单中点击清单、定额
        /// </summary>
        /// <param name="data"></param>
        void OnContextMenuClick(ChoiceSetTreeViewModelData data)
        {
            // Runs ModelService.cV on the selection manager and the clicked node inside tryTip,
            // which shows a tip on failure; the Gantt message form has its select wording swapped
            // for modify wording.
            var newData = tryTip.try_CreateElementContainers(UiApplication.Application, tip_null.control_IEnumerable, Tip.MessageForm.Gantt.Replace(Tip.SelectElements, Tip.ModifyInfo), Tip.Title.SoftTip,
                        () => ModelService.cV(this.SelectionManager, data).ToList(), out string message).Result;
            // A null result means nothing to filter, so no refresh happens.
            if (newData == null) return;

            // The filtered list is pushed to the selection manager before the total is recomputed.
            SelectionManager.RaiseFilterMessage(newData);

            RefreshAfterFilter();
        }

        double SumInstanceCost(IList<ModelInstance> elements)
        {
            // Walks from instances to their types, then to detail schemes, then to ZaoJiaProperty
            // records linked to those schemes.
            var types = RevitModelManager.RevitDbModel.Project.DataManager.SelectByFromParentId<BriraLin.RAC.Core.DB.Component.Types.ModelType, ModelInstance>(elements);
            var schemes = RevitModelManager.RevitDbModel.Project.DataManager.SelectByFromParentId<BriraLin.RAC.Core.DB.Component.Types.ModelTypeDetailScheme, BriraLin.RAC.Core.DB.Component.Types.ModelType>(types);
            var properties = RevitModelManager.RevitDbModel.Project.DataManager.SelectByFromResourceId<ZaoJiaProperty, BriraLin.RAC.Core.DB.Component.Types.ModelTypeDetailScheme>(schemes);

            // Sums the first sector of each property's AmountItems; for first sectors 120.5 and
            // 79.5 the result is 200, and no properties gives 0.
            var summaryValue = properties.Sum(zaoJiaProperty => (zaoJiaProperty.AmountItems as IList<Sector>)[0].Value);

            return summaryValue;
        }

        /// <summary>
        /// 更新总造价
        /// </summary>
        public void RefreshTotalCost()
        {
            // Totals the first amount item of every row; text that fails to parse adds zero.
            double totalPrice = 0;
            foreach (var plan in this.PlanDataViewModels)
            {
                // Each row needs at least one amount item; parsing follows the current culture.
                double.TryParse(plan.AmountItems[0].Value, out double amountValue);
                totalPrice += amountValue;

            }

            // Example: "1200.456", "abc" and "300" give 1500.456, shown rounded as 1500.46 between
            // two Str strings.
            this.OwnerControl.tbStatus.Text = Str.cSN() + Math.Round(totalPrice, 2).ToString() + Str.cSO();
        }

        private void AddProgressProperties(IList<ModelInstance> elements)
        {
        }

        void ApplyPlanOperation(UserPlanViewModelData model)
        {
            
            // Without a selected row nothing happens, not even the Gantt refresh at the end.
            if (SelectedItemPlanData == null) return;

            // Rows of type ChangeOnlyVision only get a tip and are not processed.
            if (SelectedItemPlanData.PlanningModelType == PlanningModelType.ChangeOnlyVision)
            {
                tipMessages.SLHHGDCKTTB(Tip.ViewType.SoftTip, Tip.MessageForm.Gantt, Tip.Title.SoftTip,operation_null.control_Operation, onlyMessage: true);
                return;
           }

            #region 被选中造价数据

            // Clears the current Revit selection before the checked components are read.
            UiApplication.ActiveUIDocument.Selection.ElementIds.Clear();

            #region New
            Document doc = this.UiApplication.ActiveUIDocument.Document;

            // The as-cast succeeds only when the cast sequence is itself an IList of
            // ModelInstance; otherwise components is null and the empty branch below runs.
            IList<ModelInstance> components = SelectionManager.GetCheckedObjects().Cast<ModelInstance>() as IList<ModelInstance>;

            if (components == null || components.Count == 0)
            {
                // Shows a Revit task dialog and stops before any model is built.
                TaskDialog.Show("Message", "選中物件為空");
                return;
            }


            #endregion
            #endregion

            AddProgressProperties(components);

            #region 工作数据模型

            #region 构建工作内容

            // Reaches the three text boxes through the row's back-reference to this view model,
            // which AddPlanData sets.
            var textBox0 = SelectedItemPlanData.ManagerPlanViewModel.OwnerControl.工程项目内容TextBox0;
            var textBox1 = SelectedItemPlanData.ManagerPlanViewModel.OwnerControl.预算版本TextBox1;
            var textBox2 = SelectedItemPlanData.ManagerPlanViewModel.OwnerControl.清单税金组TextBox2;

            var dBTitles = SelectedItemPlanData.PlanPropertySourceCollection;
            foreach (var title in dBTitles)
            {
                // Only sources whose Title matches one of these three literal titles exactly are
                // overwritten; all others keep their values.
                switch (title.Title)
                {
                    case "工程项目内容":
                        title.Value = textBox0.Text;
                        break;
                    case "预算版本":
                        title.Value = textBox1.Text;
                        break;
                    case "清单税金组":
                        title.Value = textBox2.Text;
                        break;
                }
            }

            #endregion

            #region 构建计划模型
            // Every serializable ModelInstance in the document is gathered; this full set, not the
            // checked components, goes to RightManager.SetRight.
            var modelInstances = RevitModelManager.RevitDbModel.Project.InstanceDefine.DocumentManager.GetAllSerializableObjects<ModelInstance>();

            //工作内容
            var contentXml = 
                XmlUPZjMeasureAndPrice.HOKSRIIZOHU_OTYPOZZRK(doc.Application, SelectedItemPlanData.PropertyManager);

            //构建工程控制模型
            ProjectBudgetModel projectPlan = new ProjectBudgetModel(
                XmlUPZjMeasureAndPrice.HoksriiPriiPiizkxuYINXstrurz(XmlPSBAsking.YINXPIIHOKSRIIZOHU(doc.Application, RevitModelManager.RevitDbModel)),
                  SelectionManager.GetCheckedObjects().Cast<ModelInstance>() as List<ModelInstance>,
                  doc.Application, doc, RevitModelManager.RevitDbModel is ArchitectureModel);

            // The collection-change event is raised before the model is attached to the row.
            projectPlan.RaisePartObjectElementModelCollectionChange();
            SelectedItemPlanData.SetPlanModel(projectPlan);

            #endregion

            #region 构建保存值
            // Saves the content XML for the row's title id against the gathered instances, with an
            // exception handler from tryEvent.
            RightManager.SetRight(doc,  
                modelInstances ,
                SelectedItemPlanData.TitleId.Value ,
                contentXml,
                tryEvent.ExceptionToTaskDialog(doc.Application, out string message));

        #endregion

        #endregion

        #region 任务列表数据操作


        // A selected row missing from the list ends the method before the move and the Gantt
        // refresh.
        if (!PlanDataViewModels.Contains(SelectedItemPlanData)) return;
            // Example: moving up from index 2 moves the row to 1 and sets the index to 1; the
            // selected item stays the same row.
            var index = PlanDataViewModels.IndexOf(SelectedItemPlanData);
            //上移下移
            if (model.PlanningModelType == PlanningModelType.Up)
            {
                // Moving up from the first row, or down from the last, returns early and skips the
                // Gantt refresh.
                if (index == 0) return;
                PlanDataViewModels.Move(index, index - 1);
                SelectedIndexPlanData=index - 1;
                SelectedItemPlanData = PlanDataViewModels[index - 1];
            }
            if (model.PlanningModelType == PlanningModelType.Down)
            {
                if (index == PlanDataViewModels.Count-1) return;
                PlanDataViewModels.Move(index, index + 1);
                SelectedIndexPlanData = index + 1;
                SelectedItemPlanData = PlanDataViewModels[index + 1];
            }

            //刷新一个model
            model.RaisePropertyAndControlDataChange();
        
        #endregion

        #region 刷新animation和gantt
        //刷新动画和时标
        AnimationControlViewModel.PlanDataViewModels = this.PlanDataViewModels;

        // Converts all rows into chart data and assigns it to GanttData.
        RefreshGantt(true);
        #endregion
    }

    void SelectColumns(ManagePlansControl control)
        {
            // The first call asks the grid for columns and caches the result; later calls hand the
            // cached list back to the grid.
            if(HideColumns==null)
                HideColumns = OwnerControl.PlanDataGrid.SelectColumns();
            else
            {
                OwnerControl.PlanDataGrid.SelectColumns(HideColumns);
            }
        }

        void RemovePlans(bool isClearAll)
        {
            // Read before clearing so the single-row branch uses the selection as it stood on
            // entry.
            var index = this.SelectedIndexPlanData;

            if (isClearAll)
            {
                // Clearing all rows also drops the chart and writes the zero-total status.
                PlanDataViewModels.Clear();
                ResetGantt();
                return;
            }
            else
            {
                // Example: with three rows and index 3 nothing is removed; a negative index passes
                // this check.
                if (PlanDataViewModels.Count <= index)
                    return;


                PlanDataViewModels.RemoveAt(index);
            }

        }

        void RefreshAnimation()
        {
            // Hands the current list and this view model to the animation view model.
            AnimationControlViewModel.PlanDataViewModels = this.PlanDataViewModels;
            AnimationControlViewModel.ManagePlansViewModel = this;
        }

        void AttachSelectedComponents()
        {

        }

        void RefreshAfterFilter()
        {
            // After filtering, only the total cost is recomputed.
            RefreshTotalCost();
        }

        void RefreshGantt(bool control)
        {
            // The conversion always runs; the result is stored only when control is true.
            var oGanttData = GanttViewModelServices.GanttDataConvert(PlanDataViewModels);
            if (control) this.GanttData = oGanttData;
        }

        void ResetGantt()
        {
            this.GanttData = null;
            // Writes a fixed zero-total text rather than the Str-based format RefreshTotalCost
            // uses.
            OwnerControl.tbStatus.Text = "项目总造价为：0元 ";
        }

        void RefreshPlanView()
        {

        }

        void ResetSmartColumns()
        {
            // Replaces the grid's smart-column model with a fresh one for the owner control, then
            // tells the grid to update from it.
            OwnerControl.PlanDataGrid.SmartColumnsViewModel = new SmartColumnsViewModel(OwnerControl, null);
            OwnerControl.PlanDataGrid.UpdataSmartColumsViewModel();
        }

        /// <summary>
        /// Each link in the chain is checked, so a grid not fully built is left unchanged.
        /// </summary>
        void ApplyCellTemplates()
        {
            if (OwnerControl.PlanDataGrid == null)
                return;
            if (OwnerControl.PlanDataGrid.mfGrid == null)
                return;
            if (OwnerControl.PlanDataGrid.mfGrid.CellFactory == null)
                return;

            if (OwnerControl.PlanDataGrid.SmartColumnsViewModel == null)
                return;

            // Copies the root title's cell templates into the grid's cell factory so cells render
            // per the smart-column setup.
            OwnerControl.PlanDataGrid.mfGrid.CellFactory.CellTemplateDictionary =
                OwnerControl.PlanDataGrid.SmartColumnsViewModel.SmartViewColumnsAndTitle.RootTitle
                    .SmartGridCellTemplateDictionary;
        }


        void OnPlanPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to this one property name are ignored; any other change refreshes the view.
            if (e.PropertyName != "ManagerPlansControlViewModel")
            {
                // Reset runs first so that RefreshTotalCost then overwrites its zero-total text
                // with the real total.
                ResetGantt();

                this.RefreshTotalCost();
            }
        }

        void OnPlanCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.PlanDataViewModels == null) return;
            if (SelectedItemPlanData == null) return;

            // Removes the selected row and notifies the delete button binding.
            this.PlanDataViewModels.Remove(SelectedItemPlanData);
            RaisePropertyChanged("DeletePlanButtonIsEnabled");

            // Selects the row one before e.NewStartingIndex; for index 3 that is row 2.
            SelectedItemPlanData = this.PlanDataViewModels[e.NewStartingIndex - 1];
        }

        void RaiseButtonStates()
        {
            // Exactly these four flags are re-raised; each reads SelectedItemPlanData.
            RaisePropertyChanged("MoveUpButtonIsEnabled");
            RaisePropertyChanged("DeletePlanButtonIsEnabled");
            RaisePropertyChanged("MoveDownButtonIsEnabled");
            RaisePropertyChanged("AttachButtonIsEnabled");
        }

        void InitContextMenuItems()
        {
            // The counter provides the filter for each menu node; the tree is built from
            // ParagraphiConvert.ParagraphEntertainer.
            ClassCounter counter = new ClassCounter();
            TreeTransmitter<Document> window = new TreeTransmitter<Document>(ParagraphiConvert.ParagraphEntertainer, counter);

            var childs = window.Scrollable.OwnerChildrens;
            // Filters go to fixed positions, so the tree needs at least three top nodes, the first
            // with three children and the second with seven; the second node's first child gets no
            // filter.
            childs[0].Filterable = counter.Group;
            childs[1].Filterable = counter.Category;
            childs[2].Filterable = counter.Warnings;
            childs[0].OwnerChildrens[0].Filterable = counter.Geometic;
            childs[0].OwnerChildrens[1].Filterable = counter.Transparent;
            childs[0].OwnerChildrens[2].Filterable = counter.Link;

            childs[1].OwnerChildrens[1].Filterable = counter.View;
            childs[1].OwnerChildrens[2].Filterable = counter.Design;
            childs[1].OwnerChildrens[3].Filterable = counter.Communicate;
            childs[1].OwnerChildrens[4].Filterable = counter.Steel;
            childs[1].OwnerChildrens[5].Filterable = counter.Artifact;
            childs[1].OwnerChildrens[6].Filterable = counter.Annotation;

            // The cast throws if Visible is not that collection type; callers use
            // RaiseContextMenuItems to notify bindings afterwards.
            ContextMenuItems = ((ObservableCollection<ChoiceSetTreeViewModelData>)window.Visible);
        }
        #endregion
    }
}
