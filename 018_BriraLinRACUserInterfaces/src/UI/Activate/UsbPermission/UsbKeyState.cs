namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission
{
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;

    using StateMachine;

    using KeyCheck = BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Activate;

    /// <summary>
    /// The USB-key licence check, run instead of the online one when the key settings name a key
    /// (on this machine or at a key server): a key that answers licenses the add-in while this state
    /// is current; without one the add-in is unlicensed and the key-invalid screen is offered.
    /// </summary>
    internal class UsbKeyState : IStateAction
    {
        private static UsbKeyState instance;

        public static UsbKeyState GetInstance()
        {
            return instance ?? (instance = new UsbKeyState());
        }

        private UsbKeyState()
        {
        }

        /// <summary>
        /// Whether the last check found a key.
        /// </summary>
        public bool HasKey { get; private set; }

        /// <summary>
        /// Whether the saved key settings name a USB key rather than network activation.
        /// </summary>
        public static bool IsUsbKeyMode()
        {
            ActivateMode mode = KeyCheck.Instance.ActivateService.GetLicenseConfig().ActivateMode;
            return mode == ActivateMode.UsbLocal || mode == ActivateMode.UsbNet;
        }

        public void Enter()
        {
            HasKey = false;
        }

        public void Execute()
        {
            var activate = KeyCheck.Instance;
            activate.UserInfo = activate.UserInfo ?? activate.ActivateService.GetUserInfoFromLocalCacheFile();
            KeyCheck.putout_log("开始验证USB授权", 1);
            HasKey = !activate.ActivateService.CheckWhetherNeedActivate(activate.UserInfo, activate.ActivateService.GetActiveInfo());
            UISetting.Activate = HasKey;
            if (!HasKey)
            {
                KeyCheck.putout_log(KeyCheck.last_err, 4);
                LicenseManagerState.State.ChangeState(UsbKeyInvalidState.GetInstance());
            }
        }

        public void Exit()
        {
            HasKey = false;
        }
    }
}
