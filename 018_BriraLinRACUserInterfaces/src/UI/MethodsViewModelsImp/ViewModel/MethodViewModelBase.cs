/*
 * A base view model for method-editing screens. It holds three mode flags: relation, same-type and
 * all. Each flag's setter calls a virtual leave or enter hook before it stores the new value and
 * raises change notification. It also builds eight Prism DelegateCommands in the constructor, each
 * tied to an empty virtual execute method that derived classes override. The same-type and
 * all-mode hooks both write the shared PropertyInfoVisibility, so in this base class leaving
 * either mode hides the property info even while the other mode is still on.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Reflection;
using System.Windows;

using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModel
{
    /// <summary>
    /// Derives from Prism's NotificationObject, whose expression-based RaisePropertyChanged gives
    /// the property name used by data bindings.
    /// </summary>
    public class MethodViewModelBase : NotificationObject
    {
        /// <summary>
        /// Starts hidden, so property info stays out of view until the same-type or all-mode enter
        /// hook shows it.
        /// </summary>
        private Visibility propertyInfoVisibility = Visibility.Hidden;
        private bool isReadOnly = false;
        private string propInfo;

        /// <summary>
        /// Nothing in this class assigns it; derived code reads it through the read-only
        /// CurrentMethodViewStage property.
        /// </summary>
        protected MethodViewStage methodViewStage;
        protected bool relationMode;
        protected bool sameTypeMode;
        protected bool _allMode;

        private DataProvider _dataProvider;
        private DelegateCommand _importCommand;
        private DelegateCommand _exportCommand;
        private DelegateCommand _methodSaveCommand;
        private DelegateCommand _methodSelectCommand;
        private DelegateCommand _propertyMaintanCommand;
        private DelegateCommand _deleteCurrentMethodCommand;
        private DelegateCommand _deleteAllMethodsCommand;
        private DelegateCommand _deleteInvalidMethodsCommand;

        public Visibility PropertyInfoVisibility
        {
            get { return this.propertyInfoVisibility; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged; the
            // same holds for IsReadOnly and PropertyInfo.
            set { this.propertyInfoVisibility = value; this.RaisePropertyChanged(() => this.PropertyInfoVisibility); }
        }

        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; this.RaisePropertyChanged(() => this.IsReadOnly); }
        }

        public string PropertyInfo
        {
            get { return this.propInfo; }
            set { this.propInfo = value; this.RaisePropertyChanged(() => this.PropertyInfo); }
        }

        protected MethodViewStage CurrentMethodViewStage
        {
            get
            {
                return this.methodViewStage;
            }
        }

        public bool RelationMode
        {
            get
            {
                return relationMode;
            }

            set
            {
                // The hook runs before the field is updated, so RelationMode still returns the old
                // value inside the hook. For example, setting false to true calls
                // OnGoingToRelationMode, then stores true. Setting the current value calls no hook
                // but still raises PropertyChanged.
                if (value != relationMode && value == false)
                {
                    OnLeavingFromRelationMode();
                }
                else if (value != relationMode && value == true)
                {
                    OnGoingToRelationMode();
                }
                relationMode = value;
                RaisePropertyChanged(() => this.RelationMode);
            }
        }

        public bool SameTypeMode
        {
            get
            {
                return sameTypeMode;
            }

            set
            {
                // Same order as RelationMode: the hook first, then the store, then the
                // notification. With the base hooks, going to true shows PropertyInfoVisibility
                // and going to false hides it.
                if (value != sameTypeMode && value == false)
                {
                    OnLeavingFromSameTypeMode();
                }
                else if (value != sameTypeMode && value == true)
                {
                    OnGoingToSameTypeMode();
                }
                sameTypeMode = value;
                RaisePropertyChanged(() => this.SameTypeMode);
            }
        }

        public bool AllMode
        {
            get
            {
                return _allMode;
            }

            set
            {
                // Follows the same pattern. Its base hooks set the same visibility property as the
                // same-type hooks, so the last hook to run decides what is shown.
                if (value != _allMode && value == false)
                {
                    OnLeavingFromAllMode();
                }
                else if (value != _allMode && value == true)
                {
                    OnGoingToAllMode();
                }
                _allMode = value;
                RaisePropertyChanged(() => this.AllMode);
            }
        }

        /// <summary>
        /// Worked case: AllMode true and SameTypeMode true, then SameTypeMode set to false, leaves
        /// the info Hidden although AllMode is still true. An override must handle this if both
        /// modes can be on together.
        /// </summary>
        protected virtual void OnLeavingFromSameTypeMode()
        {
            this.PropertyInfoVisibility = Visibility.Hidden;
        }
        protected virtual void OnGoingToSameTypeMode()
        {
            this.PropertyInfoVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Empty by default, so relation mode changes only the flag and its notification unless a
        /// derived class overrides these hooks.
        /// </summary>
        protected virtual void OnLeavingFromRelationMode()
        {
        }
        protected virtual void OnGoingToRelationMode()
        {
        }

        protected virtual void OnLeavingFromAllMode()
        {
            this.PropertyInfoVisibility = Visibility.Hidden;
        }
        protected virtual void OnGoingToAllMode()
        {
            this.PropertyInfoVisibility = Visibility.Visible;
        }

        protected DataProvider DataProvider
        {
            get
            {
                return this._dataProvider;
            }
        }

        public DelegateCommand ImportCommand
        {
            get
            {
                return this._importCommand;
            }

            // The setter is private, so each command is fixed once the constructor assigns it;
            // bindings never need to re-read it.
            private set
            {
                this._importCommand = value;
            }
        }

        public DelegateCommand ExportCommand
        {
            get
            {
                return this._exportCommand;
            }

            private set
            {
                this._exportCommand = value;
            }
        }

        public DelegateCommand MethodSaveCommand
        {
            get
            {
                return _methodSaveCommand;
            }

            private set
            {
                _methodSaveCommand = value;
            }
        }

        public DelegateCommand MethodSelectCommand
        {
            get
            {
                return _methodSelectCommand;
            }

            private set
            {
                _methodSelectCommand = value;
            }
        }

        public DelegateCommand MaintainPropertyCommand
        {
            get
            {
                return _propertyMaintanCommand;
            }

            private set
            {
                _propertyMaintanCommand = value;
            }
        }

        public DelegateCommand DeleteCurrentMethodCommand
        {
            get
            {
                return _deleteCurrentMethodCommand;
            }

            private set
            {
                _deleteCurrentMethodCommand = value;
            }
        }

        public DelegateCommand DeleteAllMethodsCommand
        {
            get
            {
                return _deleteAllMethodsCommand;
            }

            private set
            {
                _deleteAllMethodsCommand = value;
            }
        }

        public DelegateCommand DeleteInvalidMethodsCommand
        {
            get
            {
                return _deleteInvalidMethodsCommand;
            }

            private set
            {
                _deleteInvalidMethodsCommand = value;
            }
        }

        /// <summary>
        /// These defaults do nothing, so a bound command whose method is not overridden executes
        /// silently without effect.
        /// </summary>
        protected virtual void DeleteCurrentMethodCommandExecute() { }
        protected virtual void DeleteAllMethodsCommandExecute() { }
        protected virtual void DeleteInvalidMethodsCommandExecute() { }
        protected virtual void ImportCommandExecute() { }
        protected virtual void ExportCommandExecute() { }
        protected virtual void MaintainPropertyCommandExecute() { }        
        protected virtual void MethodSaveCommandExecute() { }
        protected virtual void MethodSelectCommandExecute() { }
        

        private void UpdateGrid()
        { }


        /// <summary>
        /// Each delegate targets a virtual method, so invoking a command runs the derived override.
        /// No canExecute delegate is passed, so Prism treats every command as always executable.
        /// </summary>
        public MethodViewModelBase()
        {
            this.ImportCommand = new DelegateCommand(this.ImportCommandExecute);
            this.ExportCommand = new DelegateCommand(this.ExportCommandExecute);
            this.MethodSaveCommand = new DelegateCommand(this.MethodSaveCommandExecute);
            this.MethodSelectCommand = new DelegateCommand(this.MethodSelectCommandExecute);
            this.MaintainPropertyCommand = new DelegateCommand(this.MaintainPropertyCommandExecute);
            this.DeleteCurrentMethodCommand = new DelegateCommand(this.DeleteCurrentMethodCommandExecute);
            this.DeleteAllMethodsCommand = new DelegateCommand(this.DeleteAllMethodsCommandExecute);
            this.DeleteInvalidMethodsCommand = new DelegateCommand(this.DeleteInvalidMethodsCommandExecute);            
        }
    }
}
