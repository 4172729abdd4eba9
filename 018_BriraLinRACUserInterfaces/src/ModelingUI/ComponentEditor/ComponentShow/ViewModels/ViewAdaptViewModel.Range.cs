namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    /// <summary>
    /// The other half of the view-range window's view model: the range keeps its top above its
    /// bottom.
    /// </summary>
    public partial class ViewAdaptViewModel
    {
        /// <summary>
        /// After either field is left: a top below the bottom takes the bottom down with it.
        /// </summary>
        private void TopToLevelShowOnlyUpOrDown()
        {
            if (this.UpData < this.DownData)
            {
                this.DownData = this.UpData;
                this.RaisePropertyChanged(() => this.DownData);
            }
        }
    }
}
