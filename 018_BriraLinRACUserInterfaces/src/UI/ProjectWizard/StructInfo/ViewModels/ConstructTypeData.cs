/*
 * One row of the construct type list, holding a name and a tick flag. Each property raises a
 * change notification on every set, even when the value is unchanged, so bound controls follow
 * changes made in code, such as the select-all and remove-all commands.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// 构件类型数据
    /// </summary>
    public class ConstructTypeData : NotificationObject
    {
        /// <summary>
        /// Starts false, and InitConstructTypeDatas also sets it to false explicitly.
        /// </summary>
        bool isSelect;

        string name;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return isSelect;
            }
            set
            {
                isSelect = value;
                RaisePropertyChanged(()=>IsSelect);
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
