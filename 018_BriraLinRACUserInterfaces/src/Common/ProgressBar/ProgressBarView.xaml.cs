namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    /// <summary>
    /// The progress window: a step text over a bar, bound to the progress view model it is given.
    /// </summary>
    public partial class ProgressBarView
    {
        public ProgressBarView()
        {
            this.InitializeComponent();
        }
    }
}
