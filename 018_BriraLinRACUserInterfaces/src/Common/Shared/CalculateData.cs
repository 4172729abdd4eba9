using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    /// <summary>
    /// Base of the data the filter and computation view models bind (filter items, computed
    /// values).
    /// </summary>
    internal abstract class CalculateData : NotificationObject
    {
    }
}
