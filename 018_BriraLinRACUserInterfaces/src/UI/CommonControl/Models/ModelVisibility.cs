namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Models
{
    /// <summary>
    /// The visibility values the expression editor's panes bind to, as text.
    /// </summary>
    public static class ModelVisibility
    {
        public const string Visible = "Visible";
        public const string Hidden = "Hidden";
        public const string Collapsed = "Collapsed";
    }
}
