/*
 * Backs a dialog that builds a component type's calculation formula from a list of unit conversion
 * options. Initialize loads the options, either reusing the current list or copying fresh ones
 * from the Revit model manager, then seeds CalculatorFormula and warns about conflicting
 * selections. The check and uncheck commands refuse a second checked option and copy the checked
 * option's conversion formula into ConversionFormula. The formula editor and Confirm both end in
 * BuildCalculatorFormula, which combines ConversionFormula with the selected options through the
 * shared ExpressionViewModel. Initialize must run before any command, since every command reads
 * ConversionDatas.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{

    /// <summary>
    /// MEF creates a new instance for each import, so selection and formula state belong to one
    /// dialog. Imports are filled only after construction, so the constructor just wires commands
    /// and touches no imported service.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalculatorAndConversionViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {

        [Import]
        public IRevitModelManager RMDataManage { get; set; }

        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        private bool? _dialogResult;
        private string _calculatorFormula;
        private string _conversionFormula;

        /// <summary>
        /// Shared by BuildCalculatorFormula and the editor, and ShowFormulaEditor reinitialises it
        /// on every opening, so state left from one editing session does not carry into the next.
        /// </summary>
        [Import]
        public ExpressionViewModel FormulaViewModel { get; set; }

        /// <summary>
        /// Initialize compares this against ViewModelHelper.CurrentSXLXZL; a match together with a
        /// non-empty ConversionFormula keeps the current option list instead of reloading it.
        /// </summary>
        public string Sxlx { get; set; }

        /// <summary>
        /// Null while the dialog is open, true after Confirm and false after Cancel; the change
        /// notification lets a bound view react to the result.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        public string CalculatorFormula
        {
            get { return _calculatorFormula; }
            set { _calculatorFormula = value; RaisePropertyChanged("CalculatorFormula"); }
        }

        public string ConversionFormula
        {
            get { return _conversionFormula; }
            set { _conversionFormula = value; RaisePropertyChanged("ConversionFormula"); }
        }

        public ComponentType CurrentComponent
        {
            get;
            private set;
        }

        public string ComponentName
        {
            get;
            private set;
        }

        /// <summary>
        /// Set by Initialize to a read-only wrapper, so the list's membership is fixed and only
        /// each option's IsSelected changes afterwards.
        /// </summary>
        public IList<ConversionData> ConversionDatas
        {
            get;
            set;
        }

        public ConversionData SelectedConversionData
        {
            get;
            set;
        }

        public ICommand ConfirmCommand
        {
            get;
            private set;
        }

        public ICommand CancelCommand
        {
            get;
            private set;
        }

        public DelegateCommand<ConversionData> UncheckedCommand
        {
            get;
            private set;
        }

        public DelegateCommand<ConversionData> CheckedCommand
        {
            get;
            private set;
        }

        public DelegateCommand<Window> ShowFormulaEditWindow
        {
            get;
            private set;
        }

        public CalculatorAndConversionViewModel()
        {
            this.ConfirmCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(delegate
            {
                this.Confirm();
            });
            this.CheckedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<ConversionData>(delegate(ConversionData data)
            {
                this.OnChecked(data);
            });
            this.UncheckedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<ConversionData>(delegate(ConversionData data)
            {
                this.OnUnchecked(data);
            });
            this.CancelCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(delegate
            {
                this.Cancel();
            });
            this.ShowFormulaEditWindow = new Microsoft.Practices.Prism.Commands.DelegateCommand<Window>(delegate(Window owner)
            {
                this.ShowFormulaEditor(owner);
            });
        }

        /// <summary>
        /// The formula is rebuilt first, so the emptiness check sees the current selection. When it
        /// is empty, a message is shown and DialogResult stays unchanged, so the dialog stays open.
        /// </summary>
        private void Confirm()
        {
            this.BuildCalculatorFormula();
            if (string.IsNullOrEmpty(CalculatorFormula))
            {
                System.Windows.MessageBox.Show("未生成计算公式。");
                return;
            }
            this.DialogResult = new System.Nullable<bool>(true);
        }

        /// <summary>
        /// Rejects a second check: if option B is checked while A is already selected, B is
        /// unchecked again and ConversionFormula keeps A's formula. Otherwise ConversionFormula
        /// follows the checked option's state.
        /// </summary>
        private void OnChecked(ConversionData data)
        {
            if (this.ConversionDatas.Any((ConversionData t) => t != data && t.IsSelected))
            {
                data.IsSelected = false;
                return;
            }
            if (data.IsSelected)
            {
                this.ConversionFormula = data.ConvertFormulaAsStringed;
                return;
            }
            this.ConversionFormula = null;
        }

        /// <summary>
        /// After an uncheck, IsSelected is normally false, so ConversionFormula is cleared; it is
        /// copied only if the option is still selected.
        /// </summary>
        private void OnUnchecked(ConversionData data)
        {
            if (data.IsSelected)
            {
                this.ConversionFormula = data.ConvertFormulaAsStringed;
                return;
            }
            this.ConversionFormula = null;
        }

        private void Cancel()
        {
            this.DialogResult = new System.Nullable<bool>(false);
        }

        /// <summary>
        /// With no option selected, the result is ConversionFormula unchanged. Otherwise
        /// ConversionFormula is formatted and passed to CFZHGS with the selected options' formulas
        /// and their entered scalars.
        /// </summary>
        private void BuildCalculatorFormula()
        {
            if (this.ConversionDatas.Any((ConversionData a) => a.IsSelected))
            {
                // Only selected options with a non-empty scalar are kept, so this list can be
                // shorter than convertedFormulas. For example, two selected options with one blank
                // scalar give two formulas but one value.
                System.Collections.Generic.IList<string> enteredValues = (
                    from a in this.ConversionDatas
                    where a.IsSelected && !string.IsNullOrEmpty(a.EnteredParameterScalar)
                    select a.EnteredParameterScalar).ToList<string>();
                System.Collections.Generic.IList<string> convertedFormulas = (
                    from t in this.ConversionDatas
                    where t.IsSelected
                    select t.ConvertFormulaAsStringed).ToList<string>();
                string conversionFormula = this.FormulaViewModel.ExpressionFormulaFormat(this.ConversionFormula, false, null);
                this.CalculatorFormula = this.FormulaViewModel.CFZHGS(conversionFormula, convertedFormulas, enteredValues);
                return;
            }
            this.CalculatorFormula = this.ConversionFormula;
        }

        private void ShowFormulaEditor(Window owner)
        {
            ExpressionViewModel expressionViewModel = this.FormulaViewModel;
            // Cleared so that, after the window closes, HasValue shows whether the editor itself
            // chose a Revit property (true) or a typed expression (false).
            expressionViewModel.RevitData = null;
            expressionViewModel.Initialize(ExpressionValueType.Formual, this.CurrentComponent, this.ConversionFormula, UserMode.Standard);
            this.FormulaViewModel.Data = "验证公式";
            ExpressionViewModel formulaViewModel = this.FormulaViewModel;
            System.Collections.Generic.IList<string> strings = new System.Collections.Generic.List<string>();
            foreach (ConversionData conversionData in this.ConversionDatas)
            {
                if (conversionData.IsSelected)
                {
                    strings.Add(conversionData.Name);
                }
            }
            formulaViewModel.Units = strings;
            // Editing is blocked as soon as any selected option's formula contains a non-digit
            // character. A selected formula "1000" leaves it editable; "L*2" locks it.
            this.FormulaViewModel.CanEditFormula = !this.ConversionDatas.Any(delegate(ConversionData t)
            {
                if (t.IsSelected)
                {
                    return t.ConvertFormulaAsStringed.Any((char item) => !char.IsDigit(item));
                }
                return false;
            });
            this.FormulaViewModel.Initialize(this.ConversionFormula, null, null);
            FormulaEditWindow window = new FormulaEditWindow
            {
                Owner = owner,
                Title = "公式编辑",
                ViewModel = { ExpressionViewModel = this.FormulaViewModel }
            };
            window.ShowDialog();
            // This is reached only when the window returned true and the editor set RevitData.
            // Otherwise the dialog's formulas are left as they were.
            if (!(window.DialogResult != true) && this.FormulaViewModel.RevitData.HasValue)
            {
                if (this.FormulaViewModel.RevitData.Value && this.FormulaViewModel.SelectedPropertyData != null)
                {
                    this.ApplyPropertyData(this.FormulaViewModel.SelectedPropertyData);
                    return;
                }
                if (!this.FormulaViewModel.RevitData.Value)
                {
                    // The typed expression is formatted and becomes the new ConversionFormula, and
                    // the calculator formula is rebuilt from it.
                    this.ConversionFormula = this.FormulaViewModel.ExpressionFormulaFormat(this.FormulaViewModel.ExpressionBoxValue, false, null);
                    this.BuildCalculatorFormula();
                }
            }
        }

        public void Initialize(ComponentType componentType, string componentName)
        {
            this.CurrentComponent = componentType;
            var componentClass = this.ComponentGroupManager.GetComponent(componentType);
            // When the group manager has no entry for the type, the caller's name is used.
            this.ComponentName = componentClass == null ? componentName : componentClass.Name;
            ReadOnlyCollection<ConversionData> conversionDatas;
            // Both conditions must hold to keep the existing options and their selections;
            // otherwise the options are copied afresh from the model manager.
            if (System.Linq.Enumerable.Any<string>(RAC.UserInterfaces.ViewModels.ViewModelHelper.CurrentSXLXZL, (string a) => this.Sxlx == a) && !string.IsNullOrEmpty(this.ConversionFormula))
            {
                conversionDatas = new ReadOnlyCollection<ConversionData>(this.ConversionDatas);
            }
            else
            {
                // Name and ConvertFormulaAsStringed are not assigned in this copy; the conflict
                // check, the editor's unit list and ApplyPropertyData read them, so they rely on
                // ConversionData deriving them from the copied fields.
                List<ConversionData> source = (
                    from a in this.RMDataManage.GetConversionDatas(componentType)
                    select new ConversionData
                    {
                        PropertyName = a.PropertyName,
                        PropertyCode = a.PropertyCode,
                        Unit = a.Unit,
                        ConversionExpression = a.ConversionExpression,
                        EnteredParameterScalar = a.EnteredParameterScalar,
                        IsSelected = a.IsSelected
                    }).ToList<ConversionData>();
                conversionDatas = new ReadOnlyCollection<ConversionData>(source);
            }
            this.ConversionDatas = conversionDatas;
            // Order matters: LoadCalculatorFormula reads ConversionDatas, so the list must be
            // assigned first, and the conflict check then runs on the final selection.
            this.LoadCalculatorFormula();
            this.CheckConversionConflicts();
        }

        private void LoadCalculatorFormula()
        {
            // The component type's own formula is its first quantity; a formula the item has is kept.
            if (string.IsNullOrEmpty(this.CalculatorFormula) && this.ConversionDatas.Count > 0)
            {
                this.CalculatorFormula = this.ConversionDatas[0].ConvertFormulaAsStringed;
            }
        }

        /// <summary>
        /// Only names shared by two or more options are inspected. If two options named the same
        /// are both selected, a warning is shown, but the selections are left as they are.
        /// </summary>
        private void CheckConversionConflicts()
        {
            IEnumerable<IGrouping<string, ConversionData>> source =
                from a in this.ConversionDatas.GroupBy((ConversionData t) => t.Name)
                where a.Count<ConversionData>() > 1
                select a;
            if (source.Any((IGrouping<string, ConversionData> a) => a.Sum((ConversionData t) => (!t.IsSelected) ? 0 : 1) > 1))
            {
                System.Windows.MessageBox.Show("不同属性只可能有一种换算单位起作用。");
            }
        }

        /// <summary>
        /// Three outcomes when propertyData is given: a matching option leaves every other option
        /// deselected; otherwise any existing selection is cleared; if nothing was selected, the
        /// default option is chosen instead.
        /// </summary>
        private void ApplyPropertyData(PropertyData propertyData)
        {
            if (propertyData != null)
            {
                if (this.ConversionDatas.Any(delegate(ConversionData item)
                {
                    string name = propertyData.PropertyName;
                    return item.Name == name && item.Unit == name;
                }))
                {
                    ConversionData conversionData = this.ConversionDatas.First(delegate(ConversionData item)
                    {
                        string name = propertyData.PropertyName;
                        return item.Name == name && item.Unit == name;
                    });
                    foreach (ConversionData other in this.ConversionDatas.Where((ConversionData item) => item != conversionData))
                    {
                        other.IsSelected = false;
                    }
                }
                else if (this.ConversionDatas.Any((ConversionData c) => c.IsSelected))
                {
                    foreach (ConversionData selected in this.ConversionDatas.Where((ConversionData item) => item.IsSelected))
                    {
                        selected.IsSelected = false;
                    }
                }
                else
                {
                    // When nothing was selected, the option whose Unit is "平方米" becomes the
                    // default, when there is one.
                    ConversionData area = this.ConversionDatas.FirstOrDefault((ConversionData ac) => ac.Unit == "平方米");
                    if (area != null)
                    {
                        area.IsSelected = true;
                    }
                }
            }
            // Runs even when propertyData is null, so the calculator formula always reflects the
            // selection after this call.
            this.BuildCalculatorFormula();
        }
    }
}
