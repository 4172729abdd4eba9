using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// A newer version of the add-in is available. The window states it; it has nothing to bind.
    /// </summary>
    internal class CheckUpdateViewModel : NotificationObject
    {
    }
}
