using System.Collections.Generic;
using BriraLin.RAC.ExtensionService.Core.Data;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// Over the licence's online limit: the sessions the heartbeat reported online.
    /// </summary>
    internal class OnlineManageViewModel : NotificationObject
    {
        private List<ClientOnlineInfo> onlineInfos = new List<ClientOnlineInfo>();

        public List<ClientOnlineInfo> OnlineInfos
        {
            get { return onlineInfos; }
            set
            {
                onlineInfos = value;
                RaisePropertyChanged("OnlineInfos");
            }
        }
    }
}
