using ActivateClient;
using ActivateServices;
using BriraLin.RAC.ExtensionService.Core.Data;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    /// <summary>
    /// The user of the activation wizard: the first page records how the user asks for a licence
    /// (sign in or register, with the request form); the rules page sends that request to the
    /// licence server.
    /// </summary>
    internal class ClientManager
    {
        private static readonly ClientManager clientManager = new ClientManager();

        private ClientManager()
        {
        }

        public static ClientManager GetClientManager()
        {
            return clientManager;
        }

        /// <summary>
        /// This machine's serial, which the licence is bound to.
        /// </summary>
        public string SerialNumber
        {
            get { return ClientActivate.GetSerialNumber(); }
        }

        /// <summary>
        /// The account the user signed in with (kept for the next run of the wizard); null until
        /// then.
        /// </summary>
        public ClientLoginInfo ClientLoginInfos { get; private set; }

        public ClientRegisterInfo RegisterInfo { get; private set; }

        public ClientRequestInfo RequestInfo { get; private set; }

        /// <summary>
        /// Whether the last request signs in (true) or registers a new account (false).
        /// </summary>
        public bool IsLoginMode { get; private set; }

        public ClientLocalVersion CreateVersionInfo()
        {
            return ActivateService.GetInstance().GetLocalVersion();
        }

        public void RequestLogin(ClientLoginInfo loginInfo, ClientRequestInfo requestInfo)
        {
            ClientLoginInfos = loginInfo;
            RequestInfo = requestInfo;
            IsLoginMode = true;
        }

        public void RegisterUser(ClientRegisterInfo registerInfo, ClientRequestInfo requestInfo)
        {
            RegisterInfo = registerInfo;
            RequestInfo = requestInfo;
            IsLoginMode = false;
        }
    }
}
