using System;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    /// <summary>
    /// The other half of the exterior-wall service: it tells when its window is up (loaded) and
    /// when it is gone (closed).
    /// </summary>
    public partial class FindExteriorWallsService
    {
        public event EventHandler ServiceInstalled;

        public event EventHandler ServiceUninstalled;

        private void OnServiceInstalled()
        {
            var handler = ServiceInstalled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnServiceUninstalled()
        {
            var handler = ServiceUninstalled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
