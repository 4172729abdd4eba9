using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;

namespace Common.Business
{
    /// <summary>
    /// The key settings the user saves: network activation, a key on this machine, or a key server
    /// at Ip:TcpPort.
    /// </summary>
    public class UsbLicenseConfig
    {
        public UsbLicenseConfig()
        {
        }

        public UsbLicenseConfig(string ip, int tcpPort)
        {
            Ip = ip;
            TcpPort = tcpPort;
        }

        public ActivateMode ActivateMode { get; set; }

        public string Ip { get; set; }

        public int TcpPort { get; set; }
    }
}
