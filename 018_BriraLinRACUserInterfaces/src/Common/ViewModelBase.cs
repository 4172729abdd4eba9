using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Base of the view models exported to MEF; change notification comes from NotificationObject.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject
    {
    }
}
