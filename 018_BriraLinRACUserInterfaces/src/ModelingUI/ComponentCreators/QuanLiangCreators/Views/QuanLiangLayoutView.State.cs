namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Views
{
    public partial class QuanLiangLayoutView
    {
        /// <summary>
        /// Whether the layout was confirmed (set by the ring-beam command's handlers of the
        /// screen's buttons).
        /// </summary>
        public bool isOk;
    }
}
