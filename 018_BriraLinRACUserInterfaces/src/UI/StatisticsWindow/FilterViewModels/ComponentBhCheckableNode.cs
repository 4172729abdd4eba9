using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// Code nodes raise no static event, so checking a code never rebuilds any other list.
    /// </summary>
    public class ComponentBhCheckableNode : CheckableNodeForFilter
    {
    }
}
