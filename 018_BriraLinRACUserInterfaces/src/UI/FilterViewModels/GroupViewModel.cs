/*
 * Minimal bindable filter entry with only a check flag and a name. Each setter stores the value
 * and then raises PropertyChanged through Prism's NotificationObject, even when the value has not
 * changed.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{

    public partial class GroupViewModel : NotificationObject
    {
        #region Field

        private bool _isCheck;

        private string _name;

        #endregion Field

        #region Property

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                this._isCheck = value;
                // The event is raised after the field is written, so listeners that read IsCheck
                // see the new value.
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

        #endregion Property

        #region Constructor

        public GroupViewModel()
        {
        }

        #endregion Constructor
    }
}
