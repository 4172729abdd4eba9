namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// A node of a define tree shows the image of its picture name when told to.
    /// </summary>
    public partial class TreeNodeViewModel
    {
        /// <summary>
        /// The node shows the image named by PicName (false: the list or blank image).
        /// </summary>
        public bool ShowAsgImg { get; set; }
    }
}
