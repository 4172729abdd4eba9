using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using StateMachine;

namespace ActivateClient
{
    /// <summary>
    /// The activation wizard's request: what its first page filled in (ClientManager), and what the
    /// server answered to it.
    /// </summary>
    public static partial class ClientActivate
    {
        private static string activatingInfo;

        /// <summary>
        /// The licence state shown on the wizard's information page, e.g. "状态：[已激活]".
        /// </summary>
        public static string ActivatingInfo
        {
            get { return activatingInfo; }
        }

        public static ClientRequestInfo CreateRequestInfo()
        {
            return ClientManager.GetClientManager().RequestInfo;
        }

        public static bool IsLoginMode()
        {
            return ClientManager.GetClientManager().IsLoginMode;
        }

        public static ClientLoginInfo GetLoginInfo()
        {
            return ClientManager.GetClientManager().ClientLoginInfos;
        }

        public static ClientRegisterInfo GetRegisterInfo()
        {
            return ClientManager.GetClientManager().RegisterInfo;
        }

        /// <summary>
        /// Keeps the activation code the server issued for the accepted request; the wait page
        /// verifies it.
        /// </summary>
        public static void Persist(string activateCode)
        {
            ActivateStatusSetter.Instance.ActivateCode = activateCode;
        }

        public static void SaveEmail(string email)
        {
            ActivateStatusSetter.Instance.Email = email;
        }

        /// <summary>
        /// Reads the licence state again for the information page.
        /// </summary>
        public static void Reload()
        {
            ActivateData data = LicenseManagerState.State.ActivateData;
            string status;
            if (data == null)
            {
                status = "未激活";
            }
            else if (data.ActivateType == ActivateType.Free)
            {
                status = "免费";
            }
            else if (data.Status == ActivateStatus.Activated)
            {
                status = "已激活";
            }
            else if (data.Status == ActivateStatus.Trial)
            {
                status = "试用";
            }
            else
            {
                status = "已过期";
            }
            activatingInfo = string.Format("状态：[{0}]", status);
        }
    }
}
