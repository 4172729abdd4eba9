using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;

namespace Common.Business
{
    /// <summary>
    /// The USB-key licence of the add-in as the key screens use it: the key settings (a key on this
    /// machine or at a key server), the cached licence holder, and whether a key licenses the add-in.
    /// </summary>
    internal interface IActivateService
    {
        /// <summary>
        /// The licence holder cached on this machine; null when none is.
        /// </summary>
        ActivatedUserInfo GetUserInfoFromLocalCacheFile();

        /// <summary>
        /// Asks the key the settings name whether it is there.
        /// </summary>
        ActiveInfo GetActiveInfo();

        /// <summary>
        /// True while no key licenses the add-in (the reason is in Activate.last_err).
        /// </summary>
        bool CheckWhetherNeedActivate(ActivatedUserInfo userInfo, ActiveInfo activeInfo);

        UsbLicenseConfig GetLicenseConfig();

        void SaveLicenseConfig(UsbLicenseConfig config);
    }
}
