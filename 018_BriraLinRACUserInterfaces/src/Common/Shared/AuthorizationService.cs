using System;
using StateMachine;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// Whether the commands that need a licence may run: only with a licence the server verified
    /// (the licence state's heartbeat is running).
    /// </summary>
    public class AuthorizationService
    {
        /// <summary>
        /// Throws when the add-in is not licensed.
        /// </summary>
        public void AssertInitial()
        {
            if (!LicenseManagerState.State.IsActivated)
            {
                throw new UnauthorizedAccessException("The add-in is not activated.");
            }
        }
    }
}
