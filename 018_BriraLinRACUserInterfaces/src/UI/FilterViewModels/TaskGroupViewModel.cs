/*
 * Bindable filter entry for a task group, holding a check flag, a display name and a
 * ComponentTime. Each setter stores the new value and then raises PropertyChanged through Prism's
 * NotificationObject.
 */
using BriraLin.RAC.Core.DB.Component;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{

    public class TaskGroupViewModel : NotificationObject
    {
        private bool _isCheck;

        private string _name;
        private ComponentTime _componentTime;

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                this._isCheck = value;
                this.RaisePropertyChanged(() => this.IsCheck);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// Setting ComponentTime notifies only this property. Name is not derived from it, so it
        /// must be set separately if the two should match.
        /// </summary>
        public ComponentTime ComponentTime
        {
            get
            {
                return this._componentTime;
            }
            set
            {
                this._componentTime = value;
                this.RaisePropertyChanged(() => this.ComponentTime);
            }
        }

        public TaskGroupViewModel()
        {
        }
    }
}
