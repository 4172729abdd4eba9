/*
 * Drives a Revit check window where the user picks an element, from the host model or a linked
 * model, and inspects the quantities computed for it. Initialize wraps the given model instances
 * in displayers and selects the first one. Raising a change on SelectedDisplayer triggers a
 * handler set up in the constructor, which rebuilds the expression list from that instance's
 * analysis results. A formula typed by the user is evaluated into FormulaResult and stored as an
 * adjustment on whichever expression or output item is selected. The picking commands resolve the
 * chosen element and then run that evaluation again. UiDoc must be set before Initialize or
 * RefreshSolid runs, and the Qd/De mode is stored on the imported deduction-rule service, not in
 * this object.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Exception = System.Exception;
using Res = BriraLin.RAC.UserInterfaces.Common.Properties.Resources;
using Application = Autodesk.Revit.ApplicationServices.Application;
using BriraLin.RvtWrapper;
using BriraLin.Log;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// Exported to MEF as NonShared, so each import gets its own instance. The selection, the
    /// displayers and the expression list are therefore never shared between two open windows.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CheckComponentViewModel : NotificationObject
    {
        #region Fields

        /// <summary>
        /// One converter is created per view model and kept for its whole lifetime.
        /// </summary>
        private readonly UnitDisplayConverter _unitDisplayConverter = new UnitDisplayConverter();
        /// <summary>
        /// Lookup keyed by Guid, where each key holds a list. The field is readonly, so only its
        /// contents can change, never the dictionary itself; the same holds for the two
        /// dictionaries below.
        /// </summary>
        private readonly Dictionary<Guid, List<CalculateExpression>> _calculateExpressions = new Dictionary<Guid, List<CalculateExpression>>();
        private readonly Dictionary<Guid, List<DeductionRule>> _deductionRules = new Dictionary<Guid, List<DeductionRule>>();
        private readonly Dictionary<Guid, List<OutputQuantities>> _outputQuantities = new Dictionary<Guid, List<OutputQuantities>>();

        #endregion

        #region Constructor

        /// <summary>
        /// MEF calls this constructor with the model manager. The property imports below are filled
        /// only after it returns, so nothing here may touch them.
        /// </summary>
        [ImportingConstructor]
        public CheckComponentViewModel(IRevitModelManager revitModelManager)
        {
            RevitModelManager = revitModelManager;
            SelectComponentCommand = new DelegateCommand(OnSelectComponentCommand);
            SelectLinkedComponentCommand = new DelegateCommand(OnSelectLinkedComponentCommand);
            FormulaChangedCommand = new DelegateCommand(OnFormulaChangedCommand);
            ClearFormulaCommand = new DelegateCommand(OnClearFormulaCommand);
            ShowMoreDeductionRulesCommand = new DelegateCommand<DeductionRule>(OnShowMoreDeductionRulesCommand);
            ShowPropertiesCommand = new DelegateCommand<PropertyCheckedUserControl>(OnShowPropertiesCommand);
            ShowCalculationRulesCommand = new DelegateCommand(OnShowCalculationRulesCommand);
            ConfirmCommand = new DelegateCommand(OnConfirmCommand);
            ClosedCommand = new DelegateCommand(OnClosedCommand);
            // Subscribing to its own PropertyChanged keeps the expression list in step with the
            // selected displayer. Because the SelectedDisplayer setter returns early when given
            // the same object, assigning the current displayer again does not rebuild the list.
            PropertyChanged += (s, e) => { if (e.PropertyName == "SelectedDisplayer") FillExpressions(); };
        }

        /// <summary>
        /// 当前构件的计算式子项: 构件实例的各项计算结果
        /// </summary>
        private void FillExpressions()
        {
            // The list is cleared first, so a null displayer, a missing instance or missing
            // analysis status leaves it empty rather than stale.
            ObservableCollectionExpression.Clear();
            var instance = SelectedDisplayer == null ? null : SelectedDisplayer.AssociatedComponentInstance;
            if (instance == null || instance.AnalysisStatus == null)
                return;
            // Each item is linked to the one before it through Previous, in result order. The
            // first item's Previous stays null.
            CalculateExpressionItem previous = null;
            // Results whose value is null are skipped, so they produce no row at all.
            foreach (var pair in instance.AnalysisStatus.Results.Where(r => r.Value != null))
            {
                var item = new CalculateExpressionItem(new CalculateExpression { LinearParam = pair.Value })
                {
                    // Formats the result as key, expression text and value to four decimals. For
                    // example, key "Volume" with text "a*b" and value 1.23456 gives "Volume: a*b =
                    // 1.2346".
                    ExpressionContent = string.Format("{0}: {1} = {2:F4}", pair.Key, pair.Value.Text, pair.Value.Value),
                    Solid = instance.Solid,
                    RelatedComponentType = instance.ComponentType,
                    Previous = previous
                };
                ObservableCollectionExpression.Add(item);
                previous = item;
            }
        }
        #endregion

        #region 服务和管理

        /// <summary>
        /// Assigned by the importing constructor, not by a property import.
        /// </summary>
        internal IRevitModelManager RevitModelManager { get; set; }

        [Import]
        internal IComponentGroupManager ComponentGroupManager { get; set; }
        [Import]
        internal ICheckComponentService CheckComponentService { get; set; }
        [Import]
        internal IGeometryManager GeometryManager { get; set; }

        /// <summary>
        /// Bound by the contract name "Qd_De". IsQd reads and writes this service directly, so the
        /// service must be composed before any binding reads IsQd.
        /// </summary>
        [Import("Qd_De")]
        internal IDeductionRuleDataService DeductionRuleDataService { get; set; }

        /// <summary>
        /// Receives the currently selected element from CurrentSelectElement so the property pane
        /// can show it.
        /// </summary>
        [Import]
        internal PropertyCheckedPaneViewModel PropertyCheckedPaneViewModel { get; set; }

        #endregion 服务和管理

        #region PropertyChanged
        /// <summary>
        /// The Revit UI document used for picking, for finding links and for building the request
        /// handlers. Initialize, RefreshSolid and HasLinkedRevitModel all depend on it.
        /// </summary>
        public UIDocument UiDoc { get; set; }

        /// <summary>
        /// 是否隐藏选中的构件
        /// </summary>
        public bool ShallHideSelectedComponent { get; set; }

        private Element _selectedElement;
        /// <summary>
        /// 当前选择的要查看的构件
        /// </summary>
        private Element CurrentSelectElement
        {
            get { return _selectedElement; }
            set
            {
                // Compares by reference, so assigning the same element again neither forwards it
                // nor raises a change.
                if (_selectedElement == value)
                {
                    return;
                }
                _selectedElement = value;
                // The pane is a property import and may still be null, so the element is forwarded
                // only when the pane exists.
                if (PropertyCheckedPaneViewModel != null)
                    PropertyCheckedPaneViewModel.CurrentSelectElement = _selectedElement;
                RaisePropertyChanged("CurrentSelectElement");
            }
        }

        private ModelInstanceDisplayer _selectedDisplayer;
        /// <summary>
        /// 当前选择构件对应的绘制器
        /// </summary>
        public ModelInstanceDisplayer SelectedDisplayer
        {
            get { return _selectedDisplayer; }
            set
            {
                if (_selectedDisplayer == value)
                {
                    return;
                }
                _selectedDisplayer = value;
                RaisePropertyChanged("SelectedDisplayer");
            }
        }

        private ObservableCollection<ModelInstanceDisplayer> _componentInstanceDisplayers;
        /// <summary>
        /// 多个类型下的对应的构件绘制器
        /// </summary>
        public ObservableCollection<ModelInstanceDisplayer> ComponentInstanceDisplayers
        {
            get { return _componentInstanceDisplayers; }
            private set
            {
                if (_componentInstanceDisplayers == value)
                {
                    return;
                }
                _componentInstanceDisplayers = value;
                RaisePropertyChanged("ComponentInstanceDisplayers");
            }
        }

        private IEnumerable<CalculateExpression> _showingCalculateExpressions;
        /// <summary>
        /// 将当前构件的表达式和扣减表达式
        /// </summary>
        public IEnumerable<CalculateExpression> ShowingCalculateExpressions
        {
            get { return _showingCalculateExpressions; }
            private set
            {
                if (_showingCalculateExpressions == value)
                {
                    return;
                }
                _showingCalculateExpressions = value;
                RaisePropertyChanged("ShowingCalculateExpressions");
            }
        }

        private IEnumerable<DeductionRule> _showingDeductionRules;
        /// <summary>
        /// 单个扣减规则
        /// </summary>
        public IEnumerable<DeductionRule> ShowingDeductionRules
        {
            get { return _showingDeductionRules; }
            private set
            {
                if (_showingDeductionRules == value)
                {
                    return;
                }
                _showingDeductionRules = value;
                RaisePropertyChanged("ShowingDeductionRules");
            }
        }

        private OutputQuantities _showingOutputResult;
        /// <summary>
        /// 单个构件的计算结果
        /// </summary>
        public OutputQuantities ShowingOutputResult
        {
            get { return _showingOutputResult; }
            private set
            {
                if (_showingOutputResult == value)
                {
                    return;
                }
                _showingOutputResult = value;
                RaisePropertyChanged("ShowingOutputResult");
            }
        }

        /// <summary>
        /// The mode is stored on DeductionRuleDataService, not in a field. The setter writes it
        /// there and then raises changes for every property derived from it.
        /// </summary>
        public bool IsQd
        {
            get { return DeductionRuleDataService.IsQingDanMode; }
            set
            {
                if (DeductionRuleDataService.IsQingDanMode == value)
                    return;
                DeductionRuleDataService.IsQingDanMode = value;

                RaisePropertyChanged("IsQd");
                RaisePropertyChanged("IsDe");
                RaisePropertyChanged("IsQingDanMode");
                RaisePropertyChanged("IsShowRelated");
            }
        }
        /// <summary>
        /// Has no setter and no change event of its own; it refreshes only because the IsQd setter
        /// raises "IsDe".
        /// </summary>
        public bool IsDe
        {
            get { return !IsQd; }
        }

        /// <summary>
        /// Another alias of IsQd, refreshed the same way through the IsQd setter.
        /// </summary>
        public bool IsQingDanMode
        {
            get { return IsQd; }
        }

        private bool _isShowRelated;
        public bool IsShowRelated
        {
            get { return _isShowRelated; }
            set
            {
                if (_isShowRelated == value)
                {
                    return;
                }
                _isShowRelated = value;
                RaisePropertyChanged("IsShowRelated");
            }
        }

        /// <summary>
        /// 当前构件的计算式子项
        /// </summary>
        public ObservableCollection<CalculateExpressionItem> ObservableCollectionExpression { get; private set; } = new ObservableCollection<CalculateExpressionItem>();

        private bool _beEditable = true;
        /// <summary>
        /// 是否可编辑(检查进行中为 false)
        /// </summary>
        public bool BeEditable
        {
            get { return _beEditable; }
            set
            {
                if (_beEditable == value)
                {
                    return;
                }
                _beEditable = value;
                RaisePropertyChanged("BeEditable");
            }
        }

        private CalculateExpressionItem _selectedExpression;
        public CalculateExpressionItem SelectedExpression
        {
            get { return _selectedExpression; }
            set
            {
                if (_selectedExpression == value)
                {
                    return;
                }
                _selectedExpression = value;
                RaisePropertyChanged("SelectedExpression");
            }
        }

        private OutputExpressionItem _selectedOutputExpression;
        public OutputExpressionItem SelectedOutputExpression
        {
            get { return _selectedOutputExpression; }
            set
            {
                if (_selectedOutputExpression == value)
                {
                    return;
                }
                _selectedOutputExpression = value;
                RaisePropertyChanged("SelectedOutputExpression");
            }
        }

        private string _formulaContent;
        /// <summary>
        /// Setting the text does not evaluate it. FormulaChangedCommand must run to update
        /// FormulaResult and the adjustments.
        /// </summary>
        public string FormulaContent
        {
            get { return _formulaContent; }
            set
            {
                if (_formulaContent == value)
                {
                    return;
                }

                _formulaContent = value;
                RaisePropertyChanged("FormulaContent");
            }
        }

        private string _formulaResult;
        public string FormulaResult
        {
            get { return _formulaResult; }
            set
            {
                if (_formulaResult == value)
                {
                    return;
                }

                _formulaResult = value;
                RaisePropertyChanged("FormulaResult");
            }
        }

        /// <summary>
        /// Runs a new element collector for RevitLinkInstance on every read and raises no change
        /// event. It is false while UiDoc is unset, and true as soon as the document contains at
        /// least one link instance.
        /// </summary>
        public bool HasLinkedRevitModel
        {
            get
            {
                return UiDoc != null &&
                       new FilteredElementCollector(UiDoc.Document).OfClass(typeof(RevitLinkInstance)).Any();
            }
        }
        #endregion

        #region ICommand
        /// <summary>
        /// 选择构件命令
        /// </summary>
        public ICommand SelectComponentCommand { get; private set; }

        /// <summary>
        /// 选择链接模型中构件的命令
        /// </summary>
        public ICommand SelectLinkedComponentCommand { get; private set; }

        /// <summary>
        /// 公式内容改变命令
        /// </summary>
        public ICommand FormulaChangedCommand { get; private set; }

        /// <summary>
        /// 清空公式内容命令
        /// </summary>
        public ICommand ClearFormulaCommand { get; private set; }

        /// <summary>
        /// 显示当前计算规则的详细内容
        /// </summary>
        public DelegateCommand<DeductionRule> ShowMoreDeductionRulesCommand { get; private set; }

        /// <summary>
        /// 展开属性编辑区域
        /// </summary>
        public DelegateCommand<PropertyCheckedUserControl> ShowPropertiesCommand { get; private set; }

        /// <summary>
        /// 显示计算规则界面
        /// </summary>
        public ICommand ShowCalculationRulesCommand { get; private set; }

        /// <summary>
        /// 最终结果确认按钮
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// 关闭窗口按钮
        /// </summary>
        public ICommand ClosedCommand { get; private set; }

        #endregion

        public System.Windows.Media.ImageSource PowIconSource
        {
            get
            {
                // Any failure in resolving the category icon, including no selected component,
                // yields no icon instead of breaking the binding.
                try
                {
                    return
                        IconOperator.GetInstance()
                            .GetIconSource(SelectedDisplayer.AssociatedComponentInstance.ComponentType);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        #region Operations

        /// <summary>
        /// Picks an element from the host document.
        /// </summary>
        private void OnSelectComponentCommand()
        {
            OnSelectComponentCommand(ObjectType.Element);
        }

        /// <summary>
        /// Picks an element inside a linked model; the handler then resolves it into the link's own
        /// document.
        /// </summary>
        private void OnSelectLinkedComponentCommand()
        {
            OnSelectComponentCommand(ObjectType.LinkedElement);
        }


        private void OnFormulaChangedCommand()
        {
            // 尝试进行表达式计算
            try
            {
                // On success, the same result string is stored as the adjusted value on both the
                // selected expression item and the selected output item, if either is set.
                FormulaResult = CalculateExpression.DoMathExpression(FormulaContent);
                if (SelectedExpression != null)
                {
                    SelectedExpression.IsAdjusted = true;
                    SelectedExpression.AdjustValue = FormulaResult;
                }

                if (SelectedOutputExpression != null)
                {
                    SelectedOutputExpression.IsAdjusted = true;
                    SelectedOutputExpression.AdjustValue = FormulaResult;
                }
            }
            catch (JavaScriptException)
            {
                // Content that is only whitespace is shown unchanged instead of the error text. In
                // either case both adjustments are cleared.
                if (FormulaContent.Trim().Length == 0)
                    FormulaResult = FormulaContent;
                else
                    FormulaResult = Res.FormulaInputError;
                if (SelectedExpression != null)
                {
                    SelectedExpression.IsAdjusted = false;
                    SelectedExpression.AdjustValue = null;
                }

                if (SelectedOutputExpression != null)
                {
                    SelectedOutputExpression.IsAdjusted = false;
                    SelectedOutputExpression.AdjustValue = null;
                }
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, with its stack trace. FormulaResult and the
                // adjustments keep whatever values they had before.
                LogUtil.Info(ex.StackTrace);
            }
        }

        /// <summary>
        /// 清空公式内容
        /// </summary>
        private void OnClearFormulaCommand()
        {
            // This only clears the text; FormulaResult keeps its value until FormulaChangedCommand
            // runs.
            FormulaContent = string.Empty;
        }


        /// <summary>
        /// Whatever rule is passed in, this handler re-evaluates the current formula. That is why
        /// Initialize and RefreshCalculateResult can pass null.
        /// </summary>
        private void OnShowMoreDeductionRulesCommand(DeductionRule omg)
        {
            // 尝试计算表达式
            OnFormulaChangedCommand();
        }

        private void OnShowPropertiesCommand(PropertyCheckedUserControl propertyCheckedUserControl)
        {
        }

        private void OnShowCalculationRulesCommand()
        {
        }

        private void OnConfirmCommand()
        {
        }

        private void OnClosedCommand()
        {

        }

        private void OnSelectComponentCommand(ObjectType objectType)
        {
            // Without a UI document there is nothing to pick from, so the command quietly does
            // nothing.
            if (UiDoc == null)
                return;
            try
            {
                // PickObject waits for the user to pick. If the user cancels, Revit throws
                // OperationCanceledException, which the catch below swallows so that a cancel is
                // not treated as an error.
                var reference = UiDoc.Selection.PickObject(objectType);
                if (reference == null)
                    return;
                var element = UiDoc.Document.GetElement(reference);
                // For a linked pick, GetElement on the host document returns the RevitLinkInstance
                // itself. The actual element must be looked up by LinkedElementId in the link's
                // document.
                var linkInstance = element as RevitLinkInstance;
                if (linkInstance != null)
                {
                    var linkDocument = linkInstance.GetLinkDocument();
                    // If the link document is null, for example when the link is not loaded,
                    // element becomes null and the pick is ignored.
                    element = linkDocument != null ? linkDocument.GetElement(reference.LinkedElementId) : null;
                }
                if (element == null)
                    return;
                // The element is set first so the property pane shows it; the calculation refresh
                // comes after.
                CurrentSelectElement = element;
                RefreshCalculateResult();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
        }

        #endregion

        #region 操作函数
        private BoundingBoxXYZ ComputeBoundingBoxInModelCoordinate(BoundingBoxXYZ box)
        {
            // Maps Min and Max through the box's own transform into model coordinates. For
            // example, Min (0,0,0) and Max (1,1,1) with a translation of (10,0,0) become (10,0,0)
            // and (11,1,1).
            var minXYZ = box.Transform.OfPoint(box.Min);
            var maxXYZ = box.Transform.OfPoint(box.Max);
            return new BoundingBoxXYZ { Max = maxXYZ, Min = minXYZ };
        }

        public void Initialize(Element element, IEnumerable<ModelInstance> components)
        {
            // UiDoc must already be set, since its application is used to build the handler that
            // runs the steps below.
            var myRequestHandler = new ActionRequestHandler(UiDoc.Application.Application);
            // The order of these steps matters. Setting the element comes first. Creating the
            // displayers and then selecting the first one fires the PropertyChanged hook, which
            // fills the expression list. With no components, SelectedDisplayer becomes null and
            // the list stays empty. The final steps evaluate the formula.
            myRequestHandler.Execute(v =>
            {
                // 基本信息初始化
                CurrentSelectElement = element;
                // 构件绘制
                ComponentInstanceDisplayers = new ObservableCollection<ModelInstanceDisplayer>(
                    components.Select(instance => new ModelInstanceDisplayer(instance)));
                // 选取第一个进行信息填充
                SelectedDisplayer = ComponentInstanceDisplayers.FirstOrDefault();
                // 显示最直接的计算过程
                ShowMoreDeductionRulesCommand.Execute(null);
                // 展开属性界面
                ShowPropertiesCommand.Execute(null);
                // 将公式信息显示
                OnFormulaChangedCommand();
            });
        }

        public void RefreshSolid()
        {
            var myRequestHandler = new ActionRequestHandler(UiDoc.Application.Application);
            // Passes whichever displayer is selected at that moment, which is null if none is
            // selected.
            myRequestHandler.Execute(v => ModelInstanceDisplayer.RefreshSolid(SelectedDisplayer));
        }

        private bool IsSelectedComponentTypeCanAssemblied()
        {
            return false;
        }

        private bool IsSelectedComponentCanAssemblied()
        {
            return false;
        }

        private void RefreshCalculateResult()
        {
            // Refreshing the result after a pick means re-evaluating the formula against the
            // current selection.
            OnShowMoreDeductionRulesCommand(null);
        }

        private BriraLin.RAC.Core.DB.Property.ComponentProperty GetAssemblyProperty(ModelInstanceDisplayer displayerInstance)
        {
            ComponentProperty propObject;

            // With a displayer present, the property comes from its instance, so that instance
            // must not be null. Without a displayer, a new AssemblyProperty with ID 0 stands in.
            if (displayerInstance != null)
                propObject =
                    displayerInstance.AssociatedComponentInstance.GetProperty<AssemblyProperty>();
            else
                propObject = new AssemblyProperty { ID = 0 };
            return propObject;
        }

        private BriraLin.RAC.Core.DB.Property.ComponentProperty GetProcessProperty(ModelInstanceDisplayer displayerInstance)
        {
            // Same pattern as GetAssemblyProperty: without a displayer, a new ProcessProperty with
            // ID 0 is returned.
            if (displayerInstance != null)
                return displayerInstance.AssociatedComponentInstance.GetProperty<ProcessProperty>();
            return new ProcessProperty { ID = 0 };
        }

        /// <summary>
        /// 计算某一个构件的工程量(根据选取的扣减规则进行)
        /// </summary>
        private OutputQuantities CalculateQuantities(ModelInstance instance, bool bChanged)
        {
            // The quantities come from the instance, which applies its own selected deduction
            // rules.
            return instance.CalculateQuantitiesUseSpecifyDeductionRules();
        }



        #region 工具函数

        private bool IsValueValid(DisplayerInstance displayerInstance)
        {
            // Valid only when both the displayer and its Component are non-null.
            return (displayerInstance != null &&
                    displayerInstance.Component != null);
        }

        private bool IsValueValid(ModelInstance componentInstance)
        {
            // Valid only when the instance and its Revit Element are both present.
            return (componentInstance != null && componentInstance.Element != null);
        }

        private bool IsValueValid(CalculateExpression exp)
        {
            // An expression counts as valid only when it carries a LinearParam, which is the value
            // that FillExpressions sets.
            return (exp != null && exp.LinearParam != null);
        }

        private bool IsValueValid(DeductionRule rule)
        {
            // Checks the whole chain from the rule through ForDeduction to InterQtyCode, so later
            // code can read the code without a null check.
            return (rule != null && rule.ForDeduction != null && rule.ForDeduction.InterQtyCode != null);
        }

        private bool IsValueValid(OutputQuantities ouputQuantities)
        {
            // Output quantities are valid only when Param is non-null.
            return (ouputQuantities != null && ouputQuantities.Param != null);
        }
        #endregion

        #endregion
    }
}
