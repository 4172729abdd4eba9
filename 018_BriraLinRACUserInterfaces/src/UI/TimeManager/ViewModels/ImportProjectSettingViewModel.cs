/*
 * Holds the column-matching rules for a project import dialog; each rule pairs a project column
 * name with a grid property name. The constructor builds a fixed set of default rules and two
 * commands. The recover command copies the defaults into the editable Rules list, and the confirm
 * command sets DialogResult to true for the bound view.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    /// <summary>
    /// NonShared creation gives each dialog a fresh instance, so edits made in one dialog never
    /// reach the defaults or rules of another.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ImportProjectSettingViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        public ImportProjectSettingViewModel()
        {
            // Five default rules, each marked valid and default. The second rule also carries an
            // outline level column name in addition to its own column name.
            this.DefaultRules = new List<ProjectMatchRuleData>()
            {
                new ProjectMatchRuleData
                {
                    IsValid = true,
                    IsDefaultRule = true,
                    OrderNumber = 1,
                    ProjectColumnName = "序号",
                    RevitFlexGridPropertyName = "OrderNumber"
                },
                new ProjectMatchRuleData
                {
                    IsValid = true,
                    IsDefaultRule = true,
                    OrderNumber = 2,
                    OutlineLevelProjectColumnName = "大纲级别",
                    ProjectColumnName = "任务名称",
                    RevitFlexGridPropertyName = "Name"
                },
                new ProjectMatchRuleData
                {
                    IsValid = true,
                    IsDefaultRule = true,
                    OrderNumber = 2,
                    ProjectColumnName = "开始时间",
                    RevitFlexGridPropertyName = "PlanStartDateTime"
                },
                new ProjectMatchRuleData
                {
                    IsValid = true,
                    IsDefaultRule = true,
                    OrderNumber = 3,
                    ProjectColumnName = "持续时间",
                    RevitFlexGridPropertyName = "PlanDuration"
                },
                new ProjectMatchRuleData
                {
                    IsValid = true,
                    IsDefaultRule = true,
                    OrderNumber = 4,
                    ProjectColumnName = "前置任务",
                    RevitFlexGridPropertyName = "ParentLinkName"
                }
            };

            // Confirming only sets DialogResult; no rule is checked or copied at this point.
            ConfirmCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(
                () =>
                {
                    this.DialogResult = true;
                });

            // Wraps the public method, so code can reset the rules directly without going through
            // the command.
            RecoverAllCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(
                () =>
                {
                    RecoverAllCommandExecute();
                });
        }


        /// <summary>
        /// Stays null until the confirm command runs; nothing in this class sets it to false.
        /// </summary>
        private bool? _dialogResult = null;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => this.DialogResult); }
        }


        /// <summary>
        /// Assigned only in the constructor through the private setter, so the defaults stay as
        /// built while Rules is edited.
        /// </summary>
        private IList<ProjectMatchRuleData> _defaultRules = null;

        public IList<ProjectMatchRuleData> DefaultRules
        {
            get { return _defaultRules; }
            private set { _defaultRules = value; RaisePropertyChanged(() => this.DefaultRules); }
        }


        /// <summary>
        /// Null after construction; it is filled by RecoverAllCommandExecute or by a caller through
        /// the public setter.
        /// </summary>
        private IList<ProjectMatchRuleData> _rules = null;

        public IList<ProjectMatchRuleData> Rules
        {
            get { return _rules; }
            set { _rules = value; RaisePropertyChanged(() => this.Rules); }
        }


        /// <summary>
        /// Set from outside through the public setter; this class starts it as null and never fills
        /// it itself.
        /// </summary>
        private IList<string> _projectColumnNames = null;

        public IList<string> ProjectColumnNames
        {
            get { return _projectColumnNames; }
            set { _projectColumnNames = value; RaisePropertyChanged(() => this.ProjectColumnNames); }
        }


        private System.Windows.Input.ICommand _recoverAllCommand = null;

        public System.Windows.Input.ICommand RecoverAllCommand
        {
            get { return _recoverAllCommand; }
            private set
            {
                _recoverAllCommand = value;
                RaisePropertyChanged(() => this.RecoverAllCommand);
            }
        }


        private System.Windows.Input.ICommand _confirmCommand = null;

        public System.Windows.Input.ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            private set
            {
                _confirmCommand = value;
                RaisePropertyChanged(() => this.ConfirmCommand);
            }
        }


        /// <summary>
        /// Replaces Rules with a new list that holds a copy of each default rule, in the same
        /// order. Because these are copies, later edits to Rules leave DefaultRules untouched.
        /// Assigning the property raises the change notice that makes bound views pick up the new
        /// list.
        /// </summary>
        public void RecoverAllCommandExecute()
        {
            this.Rules = new List<ProjectMatchRuleData>(this.DefaultRules.Select(defaultRule => new ProjectMatchRuleData
            {
                IsValid = defaultRule.IsValid,
                IsDefaultRule = defaultRule.IsDefaultRule,
                OrderNumber = defaultRule.OrderNumber,
                OutlineLevelProjectColumnName = defaultRule.OutlineLevelProjectColumnName,
                ProjectColumnName = defaultRule.ProjectColumnName,
                RevitFlexGridPropertyName = defaultRule.RevitFlexGridPropertyName
            }));
        }
    }
}
