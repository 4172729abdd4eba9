/*
 * Holds the state of the calculation-rule dialog and the child view models it is built from. MEF
 * imports the output, deduction, parameter, KC deduction, measure output, rule condition and
 * project priority view models into the properties below. Initialize sets the debug flag, and
 * DebugModeVisibility derives a visibility string from it. Confirming or cancelling sets
 * DialogResult to true or false, raising PropertyChanged so a bound view can react.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.Core.RuleManager;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Xml.Serialization;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.CalculateRuleModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core;
using System.Windows.Controls.Primitives;


namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// NonShared gives each import its own instance, so the debug flag and dialog result of one
    /// dialog never leak into another.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalculationRuleViewModel : NotificationObject
    {
        public bool IsDebugMode { get; set; }

        /// <summary>
        /// Computed from IsDebugMode on every read: true gives "visible", false gives "hidden".
        /// Neither property raises PropertyChanged.
        /// </summary>
        public string DebugModeVisibility { get { return this.IsDebugMode ? "visible" : "hidden"; } }

        [Import]
        public OutputViewModel OutputViewModel { get; set; }

        [Import]
        public DeducitonRuleViewModel DeducitonRuleViewModel { get; set; }

        [Import]
        public ParameterRuleViewModel ParameterRuleViewModel { get; set; }

        [Import]
        public KcDeductionRuleViewModel KcDeductionRuleViewModel { get; set; }

        [Import]
        public MeasureOutputViewModel MeasureOutputViewModel { get; set; }

        [Import]
        public RuleConditionViewModel RuleConditionViewModel { get; set; }

        [Import]
        public ProjectPriorityViewModel ProjectPriorityViewModel { get; set; }
        /// <summary>
        /// 对话框返回值
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// Stays null until confirm or cancel runs, so null means the dialog has not been answered.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }
        /// <summary>
        /// 确定按钮处理器
        /// </summary>
        DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; }
        }
        /// <summary>
        /// 取消按钮处理器
        /// </summary>
        DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        void OnConfirm()
        {
            DialogResult = true;
        }

        void OnCancel()
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Routes the confirm command through OnConfirm, which sets DialogResult to true.
        /// </summary>
        void ConfirmCommandExecuted()
        {
            OnConfirm();
        }

        /// <summary>
        /// 设置调试模式
        /// </summary>
        /// <param name="isDebugMode"></param>

        public void Initialize(bool isDebugMode)
        {
            // Only stores the flag. DebugModeVisibility picks it up the next time it is read.
            this.IsDebugMode = isDebugMode;
        }
  }

}
