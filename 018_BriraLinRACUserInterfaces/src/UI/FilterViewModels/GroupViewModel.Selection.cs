namespace BriraLin.RAC.UserInterfaces.UI.FilterViewModels
{
    /// <summary>
    /// The group's tick as the calculate-all dialog reads it: a group has no parts, so it is never
    /// partly ticked.
    /// </summary>
    public partial class GroupViewModel
    {
        public bool Selected
        {
            get { return IsCheck; }
        }

        public bool ThreeSelected
        {
            get { return false; }
        }

        public void GroupClick(bool selected)
        {
            IsCheck = selected;
        }
    }
}
