/*
 * Holds one selectable online entry: a display name, a serial text and a checked flag. Only
 * IsChecked raises change notification, so SerialNumber and RequestName are set up front, as the
 * object initializers in OnlinesInit do. Changes to them after binding are not pushed to the view.
 */
using Microsoft.Practices.Prism.ViewModel;


namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 上机类型表示类。
    /// </summary>
    public class OnlineNodeViewModel : NotificationObject
    {
        /// <summary>
        ///   序列号是否选择。
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                this.isChecked = value;
                // Raised on every assignment. OnlineCheckableNodes.Node_PropertyChanged matches
                // this exact name as a string, so renaming the property breaks the relay.
                RaisePropertyChanged("IsChecked");
            }
        }
        private bool isChecked = false;
        
        /// <summary>
        /// 获取或者设置序列号。
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }
        private string serialNumber;

        /// <summary>
        /// 获取或者设置客户端用户名。
        /// </summary>
        public string RequestName
        {
            get
            {
                return requestName;
            }
            set
            {
                this.requestName = value;

            }

        }
        private string requestName;
    }
}
