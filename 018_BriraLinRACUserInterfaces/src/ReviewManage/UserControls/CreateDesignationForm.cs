using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ReviewManage.UserControls
{
    /// <summary>
    /// The window making a designation for a review (a collaboration platform's).
    /// </summary>
    public class CreateDesignationForm : BimWindowBase
    {
        public CreateDesignationForm()
        {
            Title = "创建编号";
        }
    }
}
