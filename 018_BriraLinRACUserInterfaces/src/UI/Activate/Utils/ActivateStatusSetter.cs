using System;
using ActivateClient;
using BriraLin.RAC.ExtensionService.Core.Data;
using StateMachine;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Utils
{
    /// <summary>
    /// The activation the wizard is waiting for: the code the server issued for this machine, the
    /// account and licence data of the last check, and where the activation e-mail went. A licence
    /// that verified is handed to the licence state (ActivateSuccess).
    /// </summary>
    internal class ActivateStatusSetter
    {
        private static readonly ActivateStatusSetter instance = new ActivateStatusSetter();

        private ActivateStatusSetter()
        {
        }

        public static ActivateStatusSetter Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The activation code the server issued (empty until a request was accepted).
        /// </summary>
        public string ActivateCode { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// The activation link the server mailed.
        /// </summary>
        public string ActivateLink { get; set; }

        public ClientAccount Account { get; private set; }

        public ActivateData ActivateData { get; private set; }

        public DateTime Expired { get; private set; }

        public DateTime LastRightServerTime { get; private set; }

        public DateTime LastRightLocalTime { get; private set; }

        public bool HasActivateCode()
        {
            return !string.IsNullOrEmpty(ActivateCode);
        }

        public void BindClient(ClientAccount account)
        {
            Account = account;
        }

        public void BindClientActivateData(ActivateData activateData)
        {
            ActivateData = activateData;
        }

        public void SetClientExpired(DateTime expired)
        {
            Expired = expired;
        }

        public void SetClientLastRightServerTime(DateTime serverTime)
        {
            LastRightServerTime = serverTime;
        }

        public void SetClientLastRightLocalTime(DateTime localTime)
        {
            LastRightLocalTime = localTime;
        }

        /// <summary>
        /// The server verified the licence: the add-in becomes licensed.
        /// </summary>
        public void ActivateSuccess(ActivateData activateData)
        {
            LicenseManagerState.State.ChangeToActivateState(Account, activateData);
        }
    }
}
