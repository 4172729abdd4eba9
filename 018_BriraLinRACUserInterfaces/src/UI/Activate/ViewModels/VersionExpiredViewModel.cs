using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// This version's licence has expired. The window states it; it has nothing to bind.
    /// </summary>
    internal class VersionExpiredViewModel : NotificationObject
    {
    }
}
