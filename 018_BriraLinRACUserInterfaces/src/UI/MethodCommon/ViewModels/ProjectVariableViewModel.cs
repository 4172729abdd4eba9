/*
 * Backs a project-variable dialog, created as a fresh instance per import. Initialize records the
 * component type, its display name and a Sxlx value, so it must run after the imports are filled
 * and before the formula command is used. The confirm and cancel commands only set DialogResult.
 * The formula command opens a settings window whose callback opens a formula editor and, if the
 * edit is accepted, writes the result back to the property data, Sxlx and CalculatorFormula.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;


namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProjectVariableViewModel : NotificationObject
    {
        /// <summary>
        /// Shared with the formula editor window, which reads the edit result back from it once the
        /// window closes.
        /// </summary>
        [Import]
        public ExpressionViewModel ExpressionViewModel { get; set; }

        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        private bool? _dialogResult;
        private string _calculatorFormula;

        /// <summary>
        /// 对话框返回值
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }
        /// <summary>
        /// 公式
        /// </summary>
        public string CalculatorFormula
        {
            get { return _calculatorFormula; }
            set { _calculatorFormula = value; RaisePropertyChanged("CalculatorFormula"); }
        }

        /// <summary>
        /// 当前构件类型
        /// </summary>
        public ComponentType CurrentComponent { get; private set; }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string ComponentName { get; private set; }

        public string Sxlx { get; private set; }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public DelegateCommand<Window> ShowFormulaEditCommand { get; private set; }

        /// <summary>
        /// Imported properties are not yet set while the constructor runs, so it only builds the
        /// commands.
        /// </summary>
        public ProjectVariableViewModel()
        {
            this.ConfirmCommand = new DelegateCommand(this.Confirm);
            this.CancelCommand = new DelegateCommand(this.Cancel);
            this.ShowFormulaEditCommand = new DelegateCommand<Window>(this.ShowFormulaEdit);
        }
        
        private void Confirm()
        {
            this.DialogResult = true;
        }

        private void Cancel()
        {
            this.DialogResult = false;
        }

        private void ShowFormulaEdit(Window dialog)
        {
            // The current component type tells the settings window which component to show, and
            // FormulaEditEventOpenAction is passed as the callback for its formula editing.
            var view = new MethodCommonSettingsWindow(CurrentComponent, FormulaEditEventOpenAction, null) { Owner = dialog };
            view.ShowDialog();
        }

        /// <summary>
        /// 点击按钮“工程量公式”时打开"构件工程量"选项的“公式来源”方法
        /// 用来获取项目变量窗口所对应的构件类型
        /// </summary>
        /// <param name="propertyData">属性数据</param>
        private void FormulaEditEventOpenAction(PropertyData propertyData)
        {
            // The editor is seeded with the last accepted formula, so reopening it continues from
            // that formula rather than starting blank.
            this.ExpressionViewModel.Initialize(ExpressionValueType.Formual, this.CurrentComponent, this.CalculatorFormula, UserMode.Standard);
            this.ExpressionViewModel.ExpressionItemName = "项目变量公式编辑";
            var view = new FormulaEditWindow
            {
                ViewModel =
                {
                    ImportExpressionCommand = propertyData.ImportExpressionCommand,
                    ExpressionViewModel = this.ExpressionViewModel
                }
            };
            view.ShowDialog();
            // Only a checked result is copied back. When it is not checked, propertyData.Value,
            // Sxlx and CalculatorFormula all keep their previous values.
            if (this.ExpressionViewModel.IsChecked)
            {
                propertyData.Value = ExpressionViewModel.Formual;
                this.Sxlx = this.ExpressionViewModel.LblType;
                this.CalculatorFormula = this.ExpressionViewModel.Formual;
            }
        }

        /// <summary>
        /// 初始化构件类型: the formula is the one set before (the caller's).
        /// </summary>
        /// <param name="component">选择的构件</param>
        /// <param name="data">传入的数据: the component's kind (属性类型), empty for none</param>
        public void Initialize(ComponentType component, string data)
        {
            this.CurrentComponent = component;
            // When the manager has no class for the type, the enum's own name is shown. For
            // example, an unregistered type displays as its ToString text.
            var componentClass = this.ComponentGroupManager.GetComponent(component);
            this.ComponentName = componentClass == null ? component.ToString() : componentClass.Name;
            this.Sxlx = data;
            // ComponentName has no notifying setter, so its change is announced here by hand.
            this.RaisePropertyChanged("ComponentName");
        }
    }
}
