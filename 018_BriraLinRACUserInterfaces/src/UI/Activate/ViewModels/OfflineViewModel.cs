using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// The licence went offline (its offline time is up or expired): the add-in is unactivated. The window states it; it has nothing to bind.
    /// </summary>
    internal class OfflineViewModel : NotificationObject
    {
    }
}
