/*
 * One entry of a floor filter list, holding a name and a check flag. Each property raises a change
 * notification on every set, even when the value is unchanged, so bound controls follow changes
 * made in code.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// 楼层过滤数据
    /// </summary>
    public class FloorData : NotificationObject
    {
        /// <summary>
        /// Exposed as IsCheck, not IsChecked, so bindings must use that property name.
        /// </summary>
        bool isChecked;

        string name;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                RaisePropertyChanged(()=>IsCheck);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged(()=>Name);
            }
        }
    }
}
