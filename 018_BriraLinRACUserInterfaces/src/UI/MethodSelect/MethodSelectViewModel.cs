/*
 * Backs the dialog where a user picks, reorders, deletes and runs calculation methods for a
 * component type. Every list, lookup, calculation and save goes through the injected DataProvider;
 * the view model itself keeps only the shown list, the selected method and the dialog result.
 * Commands are built in the constructor, but MEF assigns the imports only after construction, so
 * contents are filled later through Initialize. The confirm command rebuilds the
 * component-type-to-method mappings from the current instances, saves, and sets DialogResult to
 * true, while cancel only sets it to false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ViewCommand;
using BriraLin.RAC.Core.CoSysEventWithArgs;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodSelectViewModel : NotificationObject
    {
        #region 字段属性
        private string strMethodLibName;
        private bool blLibEnable;
        private bool blIsShowJudgeCondition;
        private Visibility inJudgeConditionVisibility;
        private List<string> lstComponentNameList;
        private string strComponentName;
        private List<IMethodTemplateView> lstMethodNameList;

        /// <summary>
        /// The selected method; the run, move up, move down and delete handlers each post a warning
        /// and stop while it is null.
        /// </summary>
        IMethodTemplateView currentMethodViewModel;
        public string MethodLibName
        {
            get { return strMethodLibName; }
            set { strMethodLibName = value; RaisePropertyChanged("MethodLibName"); }
        }

        public bool LibEnable
        {
            get { IsItemsEnabled(); return blLibEnable; }
        }

        public bool IsShowJudgeCondition
        {
            get { return blIsShowJudgeCondition; }
            set { blIsShowJudgeCondition = value; RaisePropertyChanged("IsShowJudgeCondition"); }
        }

        public Visibility JudgeConditionVisibility
        {
            get { return inJudgeConditionVisibility; }
            set { inJudgeConditionVisibility = value; RaisePropertyChanged("JudgeConditionVisibility"); }
        }

        public List<string> ComponentNameList
        {
            get { return lstComponentNameList; }
            set { lstComponentNameList = value; RaisePropertyChanged("ComponentNameList"); }
        }

        public string ComponentName
        {
            get { return strComponentName; }
            set { strComponentName = value; RaisePropertyChanged("ComponentName"); }
        }

        public List<IMethodTemplateView> MethodNameList
        {
            get { return lstMethodNameList; }
            set { lstMethodNameList = value; RaisePropertyChanged("MethodNameList"); }
        }

        public IMethodTemplateView CurrentMethodViewModel
        {
            get { return currentMethodViewModel; }

            set { currentMethodViewModel = value; RaisePropertyChanged("CurrentMethodViewModel"); }
        }

        /// <summary>
        /// Stays null until the confirm or cancel command sets it, and each set raises a change
        /// notification for the view.
        /// </summary>
        bool? _DialogResult;
        public bool? DialogResult
        {
            get { return _DialogResult; }
            set
            {
                _DialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        public DelegateCommand AccountForCommand { get; private set; }

        public DelegateCommand SetUpCommand { get; private set; }

        public DelegateCommand SetDownCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand SureCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Called from the constructor so every command property is non-null before the view binds;
        /// no command gets a can-execute check, so each handler checks the selection itself.
        /// </summary>
        private void InitialDelegateCommandOfButtons()
        {
            AccountForCommand = new DelegateCommand(OnAccountForCommand);
            SetUpCommand = new DelegateCommand(OnSetUpCommand);
            SetDownCommand = new DelegateCommand(OnSetDownCommand);
            DeleteCommand = new DelegateCommand(OnDeleteCommand);
            SureCommand = new DelegateCommand(OnSureCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        /// <summary>
        /// Runs the selected method only after two checks, selection and then the provider's
        /// calculatability test; a failed check posts a warning and returns, and an exception from
        /// the invocation is caught and shown as a warning with its message appended.
        /// </summary>
        private void OnAccountForCommand()
        {
            if (CurrentMethodViewModel == null)
            {
                CommandController.CommandMessagePost.MessageSend(this, PubCmdArgs.DISPLAY_WARNING_INFO, "请选择工程量计算方法。", null);
                return;
            }

            IMethodTemplateView methodView = CurrentMethodViewModel;

            if (!this.DataProvider.IsMethodInstanceCalculatable(methodView))
            {
                CommandController.CommandMessagePost.MessageSend(this, PubCmdArgs.DISPLAY_WARNING_INFO, "方法参数未设置，无法计算!", null);
                return;
            }

            try
            {
                this.DataProvider.InvokeMethodInstance(methodView);
            }
            catch (Exception ex)
            {
                CommandController.CommandMessagePost.MessageSend(
                    this,
                    PubCmdArgs.DISPLAY_WARNING_INFO,
                    "方法执行异常：" + ex.Message,
                    null);
            }
        }

        /// <summary>
        /// Moves the selection to the top, then gives it an order above every instance of
        /// ComponentName; with orders 1, 2 and 5 the selection gets 6, even if it held 5 itself.
        /// </summary>
        private void OnSetUpCommand()
        {
            if (this.CurrentMethodViewModel == null)
            {
                CommandController.CommandMessagePost.MessageSend(
                this,
                PubCmdArgs.DISPLAY_WARNING_INFO,
                "请选择工程量计算方法。",
                null);
                return;
            }

            //移至列表顶端
            this.DataProvider.MoveMethodInstanceTop(this.CurrentMethodViewModel);

            // Max needs at least one instance for ComponentName; on an empty sequence it throws
            // InvalidOperationException.
            var maxFeaItemOrder = this.DataProvider.GetAllMethodInstances(ComponentName).Max(m => m.Preview.MethodOrder);

            this.CurrentMethodViewModel.Preview.MethodOrder = maxFeaItemOrder + 1;

            // Renumbering runs after the new order is written, so the raised value is part of what
            // it works on.
            ReSetMethodOrders();
        }

        private void OnSetDownCommand()
        {
            if (this.CurrentMethodViewModel == null)
            {
                CommandController.CommandMessagePost.MessageSend(
                this,
                PubCmdArgs.DISPLAY_WARNING_INFO,
                "请选择工程量计算方法。",
                null);
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation first; on OK it removes the selection, renumbers, reloads the list
        /// from the provider and selects its first entry.
        /// </summary>
        private void OnDeleteCommand()
        {
            if (this.CurrentMethodViewModel == null)
            {
                CommandController.CommandMessagePost.MessageSend(this, PubCmdArgs.DISPLAY_WARNING_INFO, "请选择工程量计算方法。", null);
                return;
            }

            MessageBoxResult boxResult = MessageBox.Show("确定要删除吗？", "确认删除", MessageBoxButton.OKCancel);

            if (boxResult == MessageBoxResult.OK)
            {
                this.DataProvider.RemoveMethodInstance(this.CurrentMethodViewModel);

                ReSetMethodOrders();

                this.MethodNameList = this.DataProvider.GetAllMethodInstances(this.ComponentName);

                // FirstOrDefault yields null when the reloaded list is empty, which clears the
                // selection.
                this.CurrentMethodViewModel = (IMethodTemplateView)this.MethodNameList.FirstOrDefault();
            }
        }

        /// <summary>
        /// The mappings are rebuilt before the save, and DialogResult is set only after both steps
        /// finish.
        /// </summary>
        private void OnSureCommand()
        {
            //建立构件和方法工作项之间的联系
            ConnectCompTypesWithMethods();

            this.DataProvider.SaveMethodInstances();

            this.DialogResult = true;
        }

        private void OnCancelCommand()
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Rebuilds the mapping set from scratch: one entry per component type name the provider
        /// knows, holding that type's method instances turned into templates.
        /// </summary>
        private void ConnectCompTypesWithMethods()
        {
            var methsForComps = this.DataProvider.GetComponentTypeMethodMappings();

            // Clear and the later Add act on the collection the provider returns, not on a local
            // copy.
            methsForComps.Clear();

            string[] compNames = this.DataProvider.GetAllComponentTypeNames();

            //移除缓存数据--方法工作项
            this.DataProvider.MethodContainer.ClearMethodInstanceData();  

            foreach (var compName in compNames)
            {
                ComponentType? methTemplate = this.DataProvider.GetComponentTypeByName(compName) as ComponentType?;

                // Names that give no component type are skipped and get no mapping.
                if (null == methTemplate)
                {
                    continue;
                }

                List<IMethodTemplate> mths = new List<IMethodTemplate>();

                foreach (IMethodTemplateView mth in this.DataProvider.GetAllMethodInstances(compName))
                {
                    IMethodTemplate m = mth.ToMethodTemplate(); 

                    // Templates whose ID is 0 are left out of the mapping.
                    if (0 != m.ID)
                    {
                        mths.Add(m);
                    }
                }

                // A type whose instances all have ID 0, or that has none, still gets a mapping
                // with an empty array.
                methsForComps.Add(new ComponentTypeMethodMapping(compName, mths.ToArray()));
            }
        }

        /// <summary>
        /// Stores the handler and fills the component types and the method library; call this before the dialog is
        /// shown.
        /// </summary>
        public void Initialize(IMethodHandler methodHandler)
        {
            this.methodHandler = methodHandler;

            FillContents();
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// MEF assigns the imported fields only after this constructor returns, so DataProvider is
        /// still null here and must not be used.
        /// </summary>
        public MethodSelectViewModel()
        {
            InitialDelegateCommandOfButtons();
        }
        #endregion

        #region 依赖注入属性
        [Import]
        private ICalDbDataManager calDbDataManager;

        [Import]
        private IRevitModelManager revitModelManager;

        [Import]
        private DataProvider dataProvider;

        public ICalDbDataManager CalDbDataManager
        {
            get { return calDbDataManager; }
        }

        public IRevitModelManager RevitModelManager
        {
            get { return revitModelManager; }
        }

        public DataProvider DataProvider
        {
            get { return dataProvider; }
        }
        #endregion

        #region 私有方法

        // The templates are read through the data provider; a project's template manager is no part of the container.
        [Import(AllowDefault = true)]
        private IMethodTemplateManager methodTemplateManager;

        [Import]
        private IMethodViewMgr methodViewMgr;

        /// <summary>
        /// Instance views keyed by component name, read from the provider by IsShowAllMethod.
        /// </summary>
        private Dictionary<string, List<IMethodTemplateView>> arrMethodInstances;

        private IMethodHandler methodHandler;

        /// <summary>
        /// 列表中显示所有计算方法（读出方法工作项）
        /// </summary>
        private void IsShowAllMethod()
        {
            // The list and selection are cleared only when these instance mappings and the
            // provider's component-type mappings are both empty; otherwise the list starts out as
            // a new empty list.
            this.arrMethodInstances = this.DataProvider.GetInstanceMappings<IMethodTemplateView>();

            if (this.arrMethodInstances.Count() + this.DataProvider.ComponentTypeMethodMappings.Count() == 0)
            {
                this.MethodNameList = null;

                this.CurrentMethodViewModel = null;

                return;
            }

            this.MethodNameList = new List<IMethodTemplateView>();
        }

        /// <summary>
        /// Shows the library templates for ComponentName, reloading them from the provider first;
        /// an empty library or a name with no entry leaves no list and no selection.
        /// </summary>
        private void IsShowLibMethod()
        {
            //初始化方法库，一定要调用
            this.DataProvider.ReLoadMethodTemplates();

            Dictionary<string, List<IMethodTemplateView>> methodLibTemplateMapping = this.DataProvider.GetTemplateMappings<IMethodTemplateView>();
            if (methodLibTemplateMapping.Count == 0)
            {
                this.MethodNameList = null;

                this.CurrentMethodViewModel = null;

                return;
            }

            // A null ComponentName is looked up under the empty-string key, since Dictionary
            // rejects a null key.
            string compName = this.ComponentName ?? "";
            List<IMethodTemplateView> mthViews;
            if (methodLibTemplateMapping.TryGetValue(compName, out mthViews))
            {
                // The shown list is a new List holding the same view objects, so adding to or
                // removing from it leaves mthViews as it is.
                this.MethodNameList = new List<IMethodTemplateView>(mthViews);

                this.CurrentMethodViewModel = (IMethodTemplateView)this.MethodNameList.FirstOrDefault();
                
                if (null == this.CurrentMethodViewModel)
                {
                    // When the matching list is empty, a common method view model is selected
                    // instead of null.
                    this.CurrentMethodViewModel = this.methodViewMgr.CreateCommonMethodViewModel();
                }
                else
                {
                    // Stored parameter values are applied only to the first method, the one that
                    // becomes selected.
                    StorageDataValue dataValue = this.DataProvider.GetMethodParameterValuesFromMethod(CurrentMethodViewModel);
                    CurrentMethodViewModel.ApplyParameterValueData(dataValue);
                }

                // Registers the library list itself, not the shown copy, as the instances of this
                // component name.
                this.DataProvider.AddInstanceMapping(compName, mthViews);
            }
            else
            {
                this.MethodNameList = null;

                this.CurrentMethodViewModel = null;
            }
        }

        private void ReSetMethodOrders()
        {
            this.DataProvider.MoveMethodInstanceTop(null);       
        }
        #endregion
    }
}
