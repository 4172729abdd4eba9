/*
 * List-box item for choosing a column, holding a name and a checked flag; neither setter raises a
 * change notification.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    /// <summary>
    /// 单列选择ListBoxItem视图模型
    /// </summary>
    public class SelectColumnListBoxViewModel : NotificationObject
    {
        private bool isCheck;//是否选中
        private string name;


        public bool IsCheck
        {
            get { return isCheck; }
            set { isCheck = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
