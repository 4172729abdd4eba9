/*
 * Bindable view model for one floor in a filter list, holding a check flag, a display name, the
 * floor's Layer and a Guid id. Each setter stores the value first and then raises PropertyChanged
 * through Prism's NotificationObject, so bound WPF controls refresh.
 */
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{

    public partial class FloorGroupViewModel : NotificationObject
    {
        private bool _isCheck;

        private string _name;
        private Layer _layer;

        private Guid _id;

        public bool IsCheck
        {
            get { return _isCheck; }
            // No equality check guards the notification, so assigning the same value still raises
            // PropertyChanged.
            set
            {
                this._isCheck = value;
                // The lambda form lets Prism take the property name from the expression, so
                // renaming the property cannot leave a stale name string.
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

        public Layer Layer
        {
            get
            {
                return this._layer;
            }
            set
            {
                this._layer = value;
                this.RaisePropertyChanged(() => this.Layer);
            }
        }

        public Guid Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                this.RaisePropertyChanged(() => this.Id);
            }
        }

        public FloorGroupViewModel()
        {
        }
    }
}
