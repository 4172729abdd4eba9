using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// 判断条件: the conditions of a method template (which components of its type take it), one row
    /// each: a calculated property of the component type, a comparison and a value. The ticked rows
    /// make the template's judge condition (JudgeCondition's text).
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JudgeConditionViewModel : NotificationObject
    {
        private readonly IComponentGroupManager componentGroupManager;
        private bool? dialogResult;

        [ImportingConstructor]
        public JudgeConditionViewModel(IComponentGroupManager componentGroupManager)
        {
            this.componentGroupManager = componentGroupManager;
            Rows = new ObservableCollection<JudgeConditionItemViewModel>();
            Properties = new List<string>();
            JudgeConditionOperation = new JudgeConditionOperation(Rows);
            AddCommand = new DelegateCommand(() => Rows.Add(new JudgeConditionItemViewModel { IsChecked = true, Operator = "=" }));
            DeleteCommand = new DelegateCommand(() =>
            {
                foreach (var row in Rows.Where(r => r.IsChecked).ToList()) Rows.Remove(row);
                JudgeConditionOperation.MultipleJudgeConditionsWhetherChecked();
            });
            ConfirmCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        /// <summary>
        /// The component type's properties a condition can name (their codes).
        /// </summary>
        public IList<string> Properties { get; private set; }

        /// <summary>
        /// The comparisons a condition can make.
        /// </summary>
        public IList<string> Operators
        {
            get { return JudgeCondition.Operators; }
        }

        public ObservableCollection<JudgeConditionItemViewModel> Rows { get; private set; }

        /// <summary>
        /// The tick state of all rows.
        /// </summary>
        public JudgeConditionOperation JudgeConditionOperation { get; private set; }

        /// <summary>
        /// The judge condition of the ticked rows.
        /// </summary>
        public string Conditions
        {
            get
            {
                return JudgeCondition.Join(Rows.Where(r => r.IsChecked).Select(r => new JudgeCondition { Property = r.Property, Operator = r.Operator, Value = r.Value }));
            }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        public ICommand AddCommand { get; private set; }

        public ICommand DeleteCommand { get; private set; }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Lists the component type's properties and the conditions of the template's judge condition.
        /// </summary>
        public void Initialize(ComponentType componentType, string conditions)
        {
            Properties = (componentGroupManager.GetProperties(componentType) ?? new List<PropertyItem>())
                .Select(p => string.IsNullOrEmpty(p.Code) ? p.Name : p.Code).Where(name => !string.IsNullOrEmpty(name)).Distinct().ToList();
            Rows.Clear();
            foreach (var condition in JudgeCondition.Parse(conditions))
            {
                Rows.Add(new JudgeConditionItemViewModel { IsChecked = true, Property = condition.Property, Operator = condition.Operator, Value = condition.Value });
            }
            DialogResult = null;
            JudgeConditionOperation.MultipleJudgeConditionsWhetherChecked();
            RaisePropertyChanged("Properties");
        }
    }

    /// <summary>
    /// One condition row.
    /// </summary>
    public class JudgeConditionItemViewModel : NotificationObject
    {
        private bool isChecked;
        private string property;
        private string op;
        private string value;

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        public string Property
        {
            get { return property; }
            set { property = value; RaisePropertyChanged("Property"); }
        }

        public string Operator
        {
            get { return op; }
            set { op = value; RaisePropertyChanged("Operator"); }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; RaisePropertyChanged("Value"); }
        }
    }

    /// <summary>
    /// The tick state over the rows: all ticked, none, or some (null); setting it ticks or unticks
    /// every row.
    /// </summary>
    public class JudgeConditionOperation : NotificationObject
    {
        private readonly IList<JudgeConditionItemViewModel> rows;
        private bool? isAllChecked = false;

        public JudgeConditionOperation(IList<JudgeConditionItemViewModel> rows)
        {
            this.rows = rows;
        }

        public bool? IsAllChecked
        {
            get { return isAllChecked; }
            set
            {
                isAllChecked = value;
                if (value.HasValue)
                {
                    foreach (var row in rows) row.IsChecked = value.Value;
                }
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// Reads the tick state from the rows again (after the rows were clicked).
        /// </summary>
        public void MultipleJudgeConditionsWhetherChecked()
        {
            isAllChecked = rows.Count > 0 && rows.All(r => r.IsChecked) ? true : rows.Any(r => r.IsChecked) ? (bool?)null : false;
            RaisePropertyChanged("IsAllChecked");
        }
    }
}
