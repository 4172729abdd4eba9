namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Views
{
    public partial class ComponentFilterWindow
    {
        /// <summary>
        /// Resets what the filter changed (its results and transfers) as the window closes.
        /// </summary>
        private void ReSetChanged()
        {
            if (ComponentFilterViewModel != null)
                ComponentFilterViewModel.ReSetChanged();
        }
    }
}
