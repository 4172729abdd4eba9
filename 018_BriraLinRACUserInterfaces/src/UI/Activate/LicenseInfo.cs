using StateMachine;

namespace BriraLin.RAC.UserInterfaces.UI.Activate
{
    /// <summary>
    /// The licence the add-in runs under, as the licence state holds it.
    /// </summary>
    internal class LicenseInfo
    {
        private LicenseInfo()
        {
        }

        public static LicenseInfo GetLicenseInfo()
        {
            return new LicenseInfo();
        }

        public LicenseType LicenseType
        {
            get
            {
                var data = LicenseManagerState.State.ActivateData;
                var account = LicenseManagerState.State.Account;
                return new LicenseType((data != null && data.Forever) || (account != null && account.IsForever));
            }
        }
    }

    internal class LicenseType
    {
        public LicenseType(bool isForever)
        {
            IsForever = isForever;
        }

        /// <summary>
        /// A licence without an expiry date.
        /// </summary>
        public bool IsForever { get; private set; }
    }
}
