using StateMachine;

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
    /// <summary>
    /// The rights of the licence behind the ribbon's buttons.
    /// </summary>
    public static class WindowsRight
    {
        /// <summary>
        /// Whether the button may be used: only with a licence the server verified (the licence
        /// state is activated); there are no rights per button beyond it.
        /// </summary>
        public static bool AuthorityCheck(MenuButton button)
        {
            return LicenseManagerState.State.IsActivated;
        }
    }
}
