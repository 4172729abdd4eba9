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

        /// <summary>The column shown or not: the row's check.</summary>
        public bool Visibility
        {
            get { return this.IsCheck; }
            set { this.IsCheck = value; RaisePropertyChanged("Visibility"); }
        }

        /// <summary>The row's place in the list.</summary>
        public int Index { get; set; }

        /// <summary>The grid column (or property) the row stands for.</summary>
        public string ColumnName { get; set; }

        private bool isNotNull = true;

        /// <summary>False for a group's heading row, which stands for no column.</summary>
        public bool IsNotNull
        {
            get { return this.isNotNull; }
            set { this.isNotNull = value; }
        }

        /// <summary>The column's cells may be edited.</summary>
        public bool AllowEditing { get; set; }

        /// <summary>The row's editable state may be changed.</summary>
        public bool CanEditAble { get; set; }
    }
}
