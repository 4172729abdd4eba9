/*
 * A MEF-exported view model for an edit dialog. It holds a window title, a name, a description, a
 * list of categories to filter by and a DialogResult. The constructor sets a fixed title string
 * and creates the confirm and cancel commands. Those commands only set DialogResult to true or to
 * false, and every property except CategoriesToFilter raises a change notification when set, so
 * bindings see the user's choice.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    /// <summary>
    /// 构建编辑界面
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ChoiceSetEditWindowViewModel : NotificationObject
    {
        #region Dependency Properties

        /// <summary>
        /// Backs Title. The constructor gives it a fixed string, and a binding only shows a
        /// different title after the property setter is used.
        /// </summary>
        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.RaisePropertyChanged("Title");
            }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Stays null until a command runs. It becomes true after Confirm and false after Cancel,
        /// and the change is announced so a bound window can react.
        /// </summary>
        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// The categories a filter is made for (checked in the window); null when none were asked.
        /// </summary>
        public System.Collections.Generic.IList<string> CategoriesToFilter { get; set; }

        /// <summary>
        /// Created in the constructor. It can be swapped through the property, and bindings are
        /// notified when that happens.
        /// </summary>
        private DelegateCommand _confirmCommand;

        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set
            {
                _confirmCommand = value;
                this.RaisePropertyChanged("ConfirmCommand");
            }
        }

        private DelegateCommand _cancelCommand;

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                _cancelCommand = value;
                this.RaisePropertyChanged("CancelCommand");
            }
        }

        #endregion

        /// <summary>
        /// ChoiceSetEditWindowViewModel
        /// </summary>
        public ChoiceSetEditWindowViewModel(ChoiceSetEditEnum choiceSetEditEnum)
        {
            // Fields are written directly here, so no PropertyChanged events fire during
            // construction; bindings read the starting values when they first attach.
            _title = "添加构件信息";
            _confirmCommand = new DelegateCommand(ConfirmCommandExecute);
            _cancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #region Command

        /// <summary>
        /// Confirm does nothing but set DialogResult to true. Reading Name, Description or
        /// CategoriesToFilter afterwards is up to whoever shows the dialog.
        /// </summary>
        private void ConfirmCommandExecute()
        {
            DialogResult = true;
        }

        private void CancelCommandExecute()
        {
            DialogResult = false;
        }
        #endregion
    }
}
