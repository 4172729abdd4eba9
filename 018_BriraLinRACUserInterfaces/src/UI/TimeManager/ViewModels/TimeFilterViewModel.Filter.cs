using BriraLin.RAC.Core.Core.FilterManager;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    /// <summary>
    /// The filter manager the time filter works over: the statistics' time filter (made without one) has
    /// none, so it is null and the components go unfiltered by time.
    /// </summary>
    public partial class TimeFilterViewModel
    {
        public IStatisticsFilterManager TimeFilterManager { get; private set; }
    }
}
