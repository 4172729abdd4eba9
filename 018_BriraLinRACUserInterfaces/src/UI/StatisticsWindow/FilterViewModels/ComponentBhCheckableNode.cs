using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// Code nodes raise no static event, so checking a code never rebuilds any other list.
    /// </summary>
    public class ComponentBhCheckableNode : CheckableNodeForFilter
    {
        private System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;

        /// <summary>Shown in the list or not (the code search hides the codes that do not match).</summary>
        public System.Windows.Visibility IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; RaisePropertyChanged("IsVisible"); }
        }
    }
}
