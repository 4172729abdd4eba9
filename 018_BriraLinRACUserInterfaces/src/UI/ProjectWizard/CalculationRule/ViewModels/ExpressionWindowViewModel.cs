/*
 * Backs a dialog that shows one component's calculation formula and lets the user replace it. The
 * host calls Initialize with the component and formula, and that call also pushes the formula into
 * the ExpressionViewModel used for display. ShowFormulaEditCommand opens a modal FormulaEdit
 * seeded with the current formula. When the user accepts, the edited text is copied into
 * CalculatorFormula and into the expression view model so the two stay in step. ConfirmCommand and
 * CancelCommand only set DialogResult, which raises a change notification that a bound window can
 * react to.
 */
#region

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views.FormulaEditControl;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Utility;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// NonShared means every MEF import gets its own instance, so formula and dialog state are
    /// never shared between two open windows.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExpressionWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Created in the constructor in read-only object mode. The [Import] setter on
        /// ExpressionViewModel can replace it when MEF composes the part, because property imports
        /// are set after construction.
        /// </summary>
        private ExpressionViewModel _expressionViewModel;
        private IPropertyGroupManager propertyGroupManager;
        private bool _isLoadPromptShow;
        /// <summary>
        /// Null until a button is pressed; true after confirm, false after cancel.
        /// </summary>
        private bool? _dialogResult;
        private string _formula;
        private ComponentType _currentComponent;
        private string _sxlx;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;
        private DelegateCommand<Window> _showFormulaEditCommand;

        /// <summary>
        ///     表达式数据实体
        /// </summary>
        [Import]
        public ExpressionViewModel ExpressionViewModel
        {
            get { return _expressionViewModel; }
            set { _expressionViewModel = value; }
        }

        /// <summary>
        /// 属性分组管理
        /// </summary>
        [Import]
        public IPropertyGroupManager PropertyGroupManager
        {
            get { return this.propertyGroupManager; }
            set { this.propertyGroupManager = value; }
        }

        /// <summary>
        ///     窗体确认取消标志
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        ///     表达式
        /// </summary>
        public string CalculatorFormula
        {
            get { return _formula; }
            set
            {
                _formula = value;
                RaisePropertyChanged("CalculatorFormula");
            }
        }

        /// <summary>
        ///     当前字段
        /// </summary>
        public ComponentType CurrentComponent
        {
            get { return _currentComponent; }
            private set
            {
                _currentComponent = value;
                RaisePropertyChanged("CurrentComponent");
            }
        }

        /// <summary>
        /// 接收缺省值类型
        /// </summary>
        public string Sxlx
        {
            get { return _sxlx; }
            private set
            {
                _sxlx = value;
                RaisePropertyChanged("Sxlx");
            }
        }

        /// <summary>
        ///     确认按钮
        /// </summary>
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            private set { _confirmCommand = value; }
        }

        /// <summary>
        ///     取消按钮
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            private set { _cancelCommand = value; }
        }

        /// <summary>
        ///     计算公式窗体
        /// </summary>
        public DelegateCommand<Window> ShowFormulaEditCommand
        {
            get { return _showFormulaEditCommand; }
            private set { _showFormulaEditCommand = value; }
        }

        /// <summary>
        ///     确认
        /// </summary>
        private void ConfirmCode()
        {
            DialogResult = true;
        }

        /// <summary>
        ///     取消
        /// </summary>
        private void CancelCode()
        {
            DialogResult = false;
        }

        /// <summary>
        ///     弹出计算公式编辑窗体
        /// </summary>
        /// <param name="owner">显示窗体的所有者</param>
        private void ShowFormulaEdit(Window owner)
        {
            // The editor is seeded from the imported group manager, CurrentComponent and
            // CalculatorFormula, so without a prior Initialize call it starts from null component
            // and formula.
            var formulaEditViewModel = new FormulaEditViewModel(propertyGroupManager, CurrentComponent, CalculatorFormula);
            var formulaEdit = new FormulaEdit(formulaEditViewModel)
            {
                Owner = owner
            };
            // ShowDialog blocks until the editor closes. Only an explicit true result applies the
            // edit; false or null (for example closing the window) leaves the current formula
            // untouched.
            if (formulaEdit.ShowDialog() == true)
            {
                CalculatorFormula = formulaEditViewModel.Expressions;
                // Formual is set and Initialize is rerun so the read-only display shows the new
                // expression. The two null arguments match the call made in Initialize.
                _expressionViewModel.Formual = formulaEditViewModel.Expressions;
                _expressionViewModel.Initialize(formulaEditViewModel.Expressions, null, null);
            }
        }

        private void SelectPropertyCommandExecute(PropertyData obj)
        {
            RenzaoPluginUtilitys.CopyToClipboard(obj);
        }

        /// <summary>
        ///     初始化
        /// </summary>
        /// <param name="currentComponent">当前字段</param>
        /// <param name="calculatorFormula">表达式</param>
        public void Initialize(ComponentType currentComponent, string calculatorFormula, bool isLoadPromptShow)
        {
            // The properties are set before the expression view model is initialised, so bindings
            // and a later ShowFormulaEdit read the same formula that is being displayed.
            CurrentComponent = currentComponent;
            CalculatorFormula = calculatorFormula;
            _expressionViewModel.Initialize(calculatorFormula, null, null);
            _isLoadPromptShow = isLoadPromptShow;
        }

        public ExpressionWindowViewModel()
        {
            // The embedded expression view only displays the formula; changes go through the
            // separate FormulaEdit dialog instead.
            _expressionViewModel = new ExpressionViewModel { UserMode = UserMode.ObjectReadOnly };
            // None of these commands has a CanExecute predicate, so the bound buttons are always
            // enabled.
            ConfirmCommand = new DelegateCommand(ConfirmCode);
            CancelCommand = new DelegateCommand(CancelCode);
            ShowFormulaEditCommand = new DelegateCommand<Window>(ShowFormulaEdit);
        }
    }
}
