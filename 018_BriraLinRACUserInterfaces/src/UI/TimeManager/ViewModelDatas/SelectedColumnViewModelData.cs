using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
    /// <remarks>属性栏是否可用</remarks>
    public class SelectedColumnViewModelData : NotificationObject
    {
        private bool isCheck;

        public bool IsCheck
        {
            get { return this.isCheck; }
            set
            {
                this.isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        private string name;

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                RaisePropertyChanged("Name");
            }
        }
    }
}
