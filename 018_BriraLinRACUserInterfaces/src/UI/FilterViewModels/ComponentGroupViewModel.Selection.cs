namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{
    /// <summary>
    /// The node's three-state tick as the calculate-all dialog reads it: ticked, or partly ticked
    /// (some of its children).
    /// </summary>
    public partial class ComponentGroupViewModel
    {
        public bool Selected
        {
            get { return IsChecked == true; }
        }

        public bool ThreeSelected
        {
            get { return IsChecked == null && HasChild; }
        }

        /// <summary>
        /// Ticks or unticks the node with its children.
        /// </summary>
        public void ClickGroup(bool selected)
        {
            IsChecked = selected;
        }
    }
}
