/*
 * A selectable floor entry in the level list: a name plus a selected flag that notifies the view
 * when it changes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModel
{
    /// <summary>
    /// 楼层
    /// </summary>
    public class Level : NotificationObject
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// 楼层名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Raises PropertyChanged only on a real change, so the select-all and clear-all
                // loops fire nothing for levels already in that state.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    this.RaisePropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// 楼层名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Unlike IsSelected, the name raises no change notification, so a rename after
                // binding is not shown in the view.
                if (_name != value)
                {
                    _name = value;
                }
            }
        }
    }
}
