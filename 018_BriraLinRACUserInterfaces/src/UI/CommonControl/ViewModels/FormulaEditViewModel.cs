/*
 * Backs a formula-editing dialog. Initialize fills the bindable lists (tree nodes, general,
 * system, function and ZhuangJi data) from the imported IExpressionDataService. When the dialog is
 * opened with showCalculator false and a component, InitializeCombineExpressions first rebuilds
 * that component's combined property list. The view reads FormulaExpression and watches
 * DialogResult, which the confirm and cancel commands set to true or false. MEF fills the imported
 * services only after the constructor has run, so the constructor builds only the commands, and
 * Initialize must be called after composition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels
{
    /// <summary>
    /// 公式编辑视图模型类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class FormulaEditViewModel : NotificationObject
    {
        #region private

        /// <summary>
        /// Supplies every list shown here, the initial code, the property filter lookups and the
        /// MiddleCodeList that InitializeCombineExpressions appends to. MEF sets it through
        /// property injection, so it is still null inside the constructor.
        /// </summary>
        [Import]
        public IExpressionDataService ExpressionDataService { set; get; }

        /// <summary>
        /// Used only at the start of InitializeCombineExpressions, where its rules are cleared
        /// before the combined list is rebuilt.
        /// </summary>
        [Import]
        public IRuleManager CalRuleManage { get; set; }

        /// <summary>
        /// Holds the edited formula text; Initialize turns null or empty input into string.Empty,
        /// so the view never keeps null after initialization.
        /// </summary>
        private string _formulaExpression;

        private UserMode _userMode;
        /// <summary>
        /// Null while the dialog is in use; becomes true after the confirm command and false after
        /// the cancel command.
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// Filled only by InitializeCombineExpressions; entries of PUBLIC type also carry the
        /// component's current property value.
        /// </summary>
        private IList<PropertyData> _combineExpressions;
        private IList<PropertyData> _propertyDatas;
        /// <summary>
        /// Assigned twice when the combine step runs, first from GetTreeMiddleData and then in
        /// Initialize, and the later assignment is the one the view keeps.
        /// </summary>
        private IList<MiddleTreeNode> _middleDatas;
        private IList<PropertyData> _middleListBoxDatas;
        private IList<PropertyData> _systemDatas;
        private IList<PropertyData> _functionDatas;
        private IList<PropertyData> _zhuangJiDatas;
        /// <summary>
        /// Replacing the collection raises PropertyChanged through CodeList; adding or removing
        /// items is reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<PropertyData> _codeList;
        private string _sxlx;
        private IList<string> _expressionList;
        /// <summary>
        /// May be null; Initialize then skips the combine step and gives every general property the
        /// Ys filter type.
        /// </summary>
        private ComponentType _currentComponent;
        /// <summary>
        /// Stores the code string returned by InitialCode. It is empty on a new instance, which
        /// sends InitializeCombineExpressions into its Init branch, and on any later call it is
        /// parsed back into a Guid.
        /// </summary>
        private string _combineVisibility;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;
        /// <summary>
        /// Typed with Window so the view can pass the calculator's owner as the command parameter.
        /// </summary>
        private DelegateCommand<Window> _showGraphCalculatorWindow;
        private ICommand _treeNodeChangedCommand; 

        #endregion

        #region property

        /// <summary>
        /// 获取并设置CombineVisibility属性
        /// </summary>
        public string CombineVisibility
        {
            get
            {
                return _combineVisibility;
            }
            // Private, so only InitializeCombineExpressions writes it. The check compares string
            // values, so storing the same code again raises no PropertyChanged.
            private set
            {
                if (_combineVisibility == value)
                    return;

                _combineVisibility = value;
                this.RaisePropertyChanged(() => this.CombineVisibility);
            }
        }

        /// <summary>
        /// 获取并设置UserMode属性,公式编辑窗体界面动态的显示模式
        /// </summary>
        public UserMode UserMode
        {
            get
            {
                return _userMode;
            }
            private set
            {
                if (_userMode == value)
                    return;

                _userMode = value;
                this.RaisePropertyChanged(() => this.UserMode);
            }
        }

        /// <summary>
        /// 获取或设置DialogResult的值
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            // Public, unlike most setters here. Initialize resets it to null, so a result left
            // from an earlier use does not carry over.
            set
            {
                if (_dialogResult == value)
                    return;

                _dialogResult = value;
                this.RaisePropertyChanged(() => this.DialogResult);
            }
        }

        /// <summary>
        /// 获取并设置CombineExpressions属性
        /// </summary>
        public IList<PropertyData> CombineExpressions
        {
            get
            {
                return _combineExpressions;
            }
            private set
            {
                // The check compares list references: a new list with equal contents still
                // notifies, while items added to the same list raise nothing here.
                if (_combineExpressions == value)
                    return;

                _combineExpressions = value;
                this.RaisePropertyChanged(() => this.CombineExpressions);
            }
        }

        /// <summary>
        /// 获取或设置PropertyDatas的值
        /// </summary>
        public IList<PropertyData> PropertyDatas
        {
            get
            {
                return _propertyDatas;
            }
            set
            {
                if (_propertyDatas == value)
                    return;

                _propertyDatas = value;
                this.RaisePropertyChanged(() => this.PropertyDatas);
            }
        }

        /// <summary>
        /// 获取并设置MiddleDatas属性,树形结构数据节点
        /// </summary>
        public IList<MiddleTreeNode> MiddleDatas
        {
            get
            {
                return _middleDatas;
            }
            private set
            {
                if (_middleDatas == value)
                    return;

                _middleDatas = value;
                this.RaisePropertyChanged(() => this.MiddleDatas);
            }
        }

        /// <summary>
        /// 获取并设置MiddleListBoxDatas属性,树形结构数据节点对应的数值
        /// </summary>
        public IList<PropertyData> MiddleListBoxDatas
        {
            get
            {
                return _middleListBoxDatas;
            }
            set
            {
                if (_middleListBoxDatas == value)
                    return;

                _middleListBoxDatas = value;
                this.RaisePropertyChanged(() => this.MiddleListBoxDatas);
            }
        }

        /// <summary>
        /// 获取并设置SystemDatas属性,显示系统运算符号内容数据
        /// </summary>
        public IList<PropertyData> SystemDatas
        {
            get
            {
                return _systemDatas;
            }
            private set
            {
                if (_systemDatas == value)
                    return;

                _systemDatas = value;
                this.RaisePropertyChanged(() => this.SystemDatas);
            }
        }

        /// <summary>
        /// 获取并设置FunctionDatas属性,函数集
        /// </summary>
        public IList<PropertyData> FunctionDatas
        {
            get
            {
                return _functionDatas;
            }
            private set
            {
                if (_functionDatas == value)
                    return;

                _functionDatas = value;
                this.RaisePropertyChanged(() => this.FunctionDatas);
            }
        }

        /// <summary>
        /// 获取并设置ZhuangJiDatas属性,装机属性数据集
        /// </summary>
        public IList<PropertyData> ZhuangJiDatas
        {
            get
            {
                return _zhuangJiDatas;
            }
            private set
            {
                if (_zhuangJiDatas == value)
                    return;

                _zhuangJiDatas = value;
                this.RaisePropertyChanged(() => this.ZhuangJiDatas);
            }
        }

        /// <summary>
        /// 获取或设置CodeList的值
        /// </summary>
        public ObservableCollection<PropertyData> CodeList
        {
            get
            {
                return _codeList;
            }
            set
            {
                // Only a new collection instance notifies here; changes to the existing
                // collection's items are not seen by this setter.
                if (_codeList == value)
                    return;

                _codeList = value;
                this.RaisePropertyChanged(() => this.CodeList);
            }
        }

        /// <summary>
        /// 获取或设置FormulaExpression的值
        /// </summary>
        public string FormulaExpression
        {
            get
            {
                return _formulaExpression;
            }
            set
            {
                // Strings compare by value, so rebinding identical text raises no change
                // notification.
                if (_formulaExpression == value)
                    return;

                _formulaExpression = value;
                this.RaisePropertyChanged(() => this.FormulaExpression);
            }
        }

        /// <summary>
        /// 获取或设置ExpressionList的值
        /// </summary>
        public IList<string> ExpressionList
        {
            get
            {
                return _expressionList;
            }
            set
            {
                if (_expressionList == value)
                    return;

                _expressionList = value;
                this.RaisePropertyChanged(() => this.ExpressionList);
            }
        }

        /// <summary>
        /// 获取并设置CurrentComponent属性,当前选中的构件类型
        /// </summary>
        public ComponentType CurrentComponent
        {
            get
            {
                return _currentComponent;
            }
            private set
            {
                if (_currentComponent == value)
                    return;

                _currentComponent = value;
                this.RaisePropertyChanged(() => this.CurrentComponent);
            }
        }

        /// <summary>
        /// 获取并设置Sxlx属性,属性过滤类型
        /// </summary>
        public string Sxlx
        {
            get
            {
                return _sxlx;
            }
            private set
            {
                if (_sxlx == value)
                    return;

                _sxlx = value;
                this.RaisePropertyChanged(() => this.Sxlx);
            }
        }

        /// <summary>
        /// 获取并设置ConfirmCommand属性,click sure
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                if (_confirmCommand == value)
                    return;

                _confirmCommand = value;
                this.RaisePropertyChanged(() => this.ConfirmCommand);
            }
        }

        /// <summary>
        /// 获取并设置CancelCommand属性,click cancel
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            private set
            {
                if (_cancelCommand == value)
                    return;

                _cancelCommand = value;
                this.RaisePropertyChanged(() => this.CancelCommand);
            }
        }

        /// <summary>
        /// 获取并设置ShowGraphCalculatorWindow属性,click 计算器
        /// </summary>
        public DelegateCommand<Window> ShowGraphCalculatorWindow
        {
            get
            {
                return _showGraphCalculatorWindow;
            }
            private set
            {
                if (_showGraphCalculatorWindow == value)
                    return;

                _showGraphCalculatorWindow = value;
                this.RaisePropertyChanged(() => this.ShowGraphCalculatorWindow);
            }
        }

        /// <summary>
        /// 获取并设置TreeNodeChangedCommand属性,节点选择
        /// </summary>
        public ICommand TreeNodeChangedCommand
        {
            get
            {
                return _treeNodeChangedCommand;
            }
            private set
            {
                if (_treeNodeChangedCommand == value)
                    return;

                _treeNodeChangedCommand = value;
                this.RaisePropertyChanged(() => this.TreeNodeChangedCommand);
            }
        }

        #endregion

        #region Initialize function

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="currentComponent">当前构件类型</param>
        /// <param name="formulaExpression">传入的公式字符串</param>
        /// <param name="userMode">用户模式</param>
        /// <param name="showCalculator">用于区分属性过滤规则，false-查找引用、true-装机属性</param>
        public void Initialize(ComponentType currentComponent,string formulaExpression, UserMode userMode, bool showCalculator)
        {
            // Cleared first, so the view sees no result until the user confirms or cancels again.
            DialogResult = null;
            UserMode = userMode;
            CurrentComponent = currentComponent;
            FormulaExpression = formulaExpression;
            // Only the false mode builds CombineExpressions. With showCalculator true they stay as
            // an earlier call on this instance left them, or null.
            if (!showCalculator)
            {
                // A null component in this mode only writes a debug line and leaves
                // CombineExpressions unchanged.
                if (currentComponent != null)
                    this.InitializeCombineExpressions(currentComponent);
                else
                    LogHelper.Debug("combine IDS is null, pls check!");
            }
            // Runs after the combine step, so the tree assigned there is replaced by the service's
            // calculate tree. The codes that step added to MiddleCodeList remain.
            MiddleDatas = this.ExpressionDataService.GetCalculateMiddleDatas();
            PropertyDatas = this.ExpressionDataService.GetCalculateGeneralDatas();
            SystemDatas = this.ExpressionDataService.GetCalculateSysDatas();
            FunctionDatas = this.ExpressionDataService.GetCalculateFunDatas();
            ZhuangJiDatas = this.ExpressionDataService.GetCalculateZhuangJiDatas();
            LogHelper.Debug("=================================="
                          +
                          "公式编辑属性过滤规则"
                          +
                          "==================================");
            // Derives a filter type for each general property for the debug log. With a component,
            // a false PropertyFilter result gives CommonStringData.Zj and any other result gives
            // Ys. With no component, every property gets Ys.
            foreach (PropertyData propertyData in PropertyDatas)
            {
                string sxlx;
                if (this.CurrentComponent != null)
                {
                    var filter = this.ExpressionDataService.PropertyFilter(this.CurrentComponent.ID, propertyData.PropertyID);
                    sxlx = filter == false ? CommonStringData.Zj : CommonStringData.Ys;
                    LogHelper.Debug("===公式编辑属性过滤规则===》构件ID: " +
                                     this.CurrentComponent.ID + ", 属性ID: " + propertyData.PropertyID + ", 过滤类型: " + sxlx);
                }
                else
                {
                    sxlx = CommonStringData.Ys;
                    LogHelper.Debug("===公式编辑属性过滤规则===》构件ID: null -- 属性ID: " + propertyData.PropertyID + ", 过滤类型: " + sxlx);
                }
            }
            LogHelper.Debug("...." +
                             "初始化公式字符串=== " + formulaExpression);
            // FormulaExpression was already set from the argument, so a null input raises two
            // notifications, first with null and then with string.Empty.
            if (string.IsNullOrEmpty(formulaExpression))
            {
                FormulaExpression = string.Empty;
            }
        }

        /// <summary>
        /// 初始化构件的属性页结构
        /// </summary>
        /// <param name="componentType">构件类型信息</param>
        private void InitializeCombineExpressions(ComponentType componentType)
        {
            // Rules are cleared before the list is rebuilt; the following check only logs a count
            // if any rules are still present after the clear.
            this.CalRuleManage.ClearRule();
            if (this.CalRuleManage.Rules.Any())
                LogHelper.Debug(this.CalRuleManage.Rules.Count + ": 计算规则要清空"); 

            // Stays Guid.Empty on the Init branch, so GetGeneralDatas below then receives the
            // empty Guid.
            Guid guid = Guid.Empty;

            // Empty only on the first call for this non-shared instance, because only this method
            // writes CombineVisibility. The code returned here becomes the key for later calls.
            if (string.IsNullOrEmpty(this.CombineVisibility))
            {
                LogHelper.Debug("cm is null or empty, pls check!");
                this.CombineVisibility = this.ExpressionDataService.InitialCode(InitialCodeType.Init, guid, null);
            }
            else
            {
                // Parses the code saved by the previous call; the Guid constructor throws
                // FormatException if that string is not in a GUID format. The dictionary key is
                // guid.ToString(), the lowercase hyphenated form, so a code saved in uppercase is
                // still looked up in lowercase.
                guid = new Guid(this.CombineVisibility);
                this.CombineVisibility =
                    this.ExpressionDataService.InitialCode(
                        InitialCodeType.InitMainList, guid, CommonHelper.PropertyTypeDictionary[guid.ToString()]);
                LogHelper.Debug("cm: " + this.CombineVisibility);
            }
            LogHelper.Debug("======================================="
                          +
                          "公式编辑中显示初始化取色===" +

                          "=======================================");
            LogHelper.Debug("args.AreaInitGuid = " + this.CombineVisibility);
            
            // Always requests the Init list type. The key is the empty Guid on the first call and
            // the parsed previous code on later calls.
            this.CombineExpressions = this.ExpressionDataService.GetGeneralDatas(InitialCodeType.Init,
                guid);
            if (CombineExpressions != null)
            {
                LogHelper.Debug("qwqw  " + CombineExpressions.Count);
                foreach (PropertyData data in CombineExpressions)
                {
                    LogHelper.Debug("LogDebugp.id:  " + data.PropertyID);
                    LogHelper.Debug(" LogDebugp" +
                                     ".name: " + data.PropertyName);
                    // Only PUBLIC properties get a live value: a Component is created with the
                    // type's ID and reloaded through GetChild, and its value for that property ID
                    // is stored in CurrentComponetProperty. This load repeats for each PUBLIC
                    // entry, while entries of other types keep what the service returned.
                    if (data.PropertyType == PropertyValueType.PUBLIC)
                    {
                        BriraLin.RAC.Core.DB.Component.Domain.Component com =
                            new BriraLin.RAC.Core.DB.Component.Domain.Component();
                        com.ID = componentType.ID;
                        com = com.GetChild(com.ID) as BriraLin.RAC.Core.DB.Component.Domain.Component;
                        LogHelper.Debug("LogDebugdata.PropertyType: " +
                                        data.PropertyType);
                        data.CurrentComponetProperty =
                            com.GetPropertyValue(data.PropertyID);
                    }
                }
            }
            else
            {
                LogHelper.Debug("CombineExpressions obtain null, please check!"); 
            }
            // Rebuilds the tree from the service's property GUID list. Initialize later overwrites
            // MiddleDatas, so the lasting effect of this step is the codes appended below.
            var guidList = this.ExpressionDataService.GetProperty();
            MiddleDatas = ExpressionDataService.GetTreeMiddleData(guidList);
            LogHelper.Debug("=======================================" +
                          "公式编辑中初始化值順展開===" +
                          "=========================================");
            LogHelper.Debug("MiddleDatas===" + MiddleDatas.Count);
            // An empty tree ends the method before anything is appended to MiddleCodeList.
            if (MiddleDatas.Count <= 0) return;
            LogHelper.Debug("MiddleDatas[0]===" + MiddleDatas[0].Code);
            // Keeps the second log line from indexing past the end of a one-node tree.
            if (MiddleDatas.Count > 1)
                LogHelper.Debug("MiddleDatas[1]===" + MiddleDatas[1].Code);
            // AddRange adds to the service's existing list instead of replacing it. Two calls with
            // a two-node tree therefore leave four codes.
            this.ExpressionDataService.MiddleCodeList.AddRange(
                MiddleDatas.Select(
                    middleTreeNode => middleTreeNode.Code));
        }
        #endregion

        /// <summary>
        /// Runs before MEF sets the imported services, so it only creates commands and logs;
        /// loading data waits for Initialize.
        /// </summary>
        public FormulaEditViewModel()
        {
            ResetDefaultDatas();
            LogHelper.Debug("=================================="
                          + "=公式编辑="
                          + "==================================");
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void ResetDefaultDatas()
        {
            // Confirm and cancel only set DialogResult. Closing the window and reading
            // FormulaExpression are left to whatever observes that property.
            ConfirmCommand = new DelegateCommand(() =>
                {
                    DialogResult = true;
                }
            );

            CancelCommand = new DelegateCommand(() =>
                {
                    DialogResult = false;
                }
            );

            // The view supplies the owner window as the command argument, and it is passed
            // straight to ShowCalculator.
            ShowGraphCalculatorWindow = new DelegateCommand<Window>(this.ShowCalculator);
        }

        /// <summary>
        /// 显示计算器
        /// </summary>
        /// <param name="window">计算器的所有者窗体</param>
        private void ShowCalculator(Window window)
        {
            // The calculator is owned by the given window and opens centred on it.
            var winCalculator = new WinCalculator
            {
                Owner = window,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Title = @"高级计算器"
            };
            // ShowDialog blocks until the calculator closes; its DialogResult and CalculatorString
            // are then read for the log lines below.
            winCalculator.ShowDialog();
            
            LogHelper.Debug("+++++++++++++++++++++++++++++++++++++dialogResult+++++++++++++++++++++++++++++++++");
            LogHelper.Debug("DialogResult = " + winCalculator.DialogResult
                + "*********::" + winCalculator.CalculatorString);
        }
    }
}
