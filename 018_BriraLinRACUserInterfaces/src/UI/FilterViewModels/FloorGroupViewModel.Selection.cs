namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{
    /// <summary>
    /// The floor's tick as the calculate-all dialog reads it: a floor has no parts, so it is never
    /// partly ticked.
    /// </summary>
    public partial class FloorGroupViewModel
    {
        public bool Selected
        {
            get { return IsCheck; }
        }

        public bool ThreeSelected
        {
            get { return false; }
        }

        public void FloorClick(bool selected)
        {
            IsCheck = selected;
        }
    }
}
