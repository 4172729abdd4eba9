using System;
using System.Net.NetworkInformation;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels
{
    public partial class AboutViewModel
    {
        /// <summary>
        /// ConstStrings.CONNECTED when this machine is on a network and, given an address, its host
        /// answers a ping; ConstStrings.DISCONNECTED otherwise.
        /// </summary>
        private static string CheckInternetConnecting(string url = null)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return ConstStrings.DISCONNECTED;
            if (url == null)
                return ConstStrings.CONNECTED;
            try
            {
                using (var ping = new Ping())
                    return ping.Send(new Uri(url).Host, 2000).Status == IPStatus.Success ? ConstStrings.CONNECTED : ConstStrings.DISCONNECTED;
            }
            catch (Exception)
            {
                return ConstStrings.DISCONNECTED;
            }
        }
    }
}
