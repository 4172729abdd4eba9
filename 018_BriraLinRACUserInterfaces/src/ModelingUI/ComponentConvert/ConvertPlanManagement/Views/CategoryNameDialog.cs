using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;

namespace BriraLin.RAC.Common.CommonControls
{
    /// <summary>
    /// The name dialog of a copy: the plan name window with its own view model.
    /// </summary>
    public class CategoryNameDialog : NewPlanNameView
    {
        public CategoryNameDialog()
        {
            NewPlanNameViewModel = new NewPlanNameViewModel();
        }

        /// <summary>
        /// Whether a name can be typed into the dialog.
        /// </summary>
        public bool IsAllowReadCategoryName
        {
            get { return !txtName.IsReadOnly; }
            set { txtName.IsReadOnly = !value; }
        }
    }
}
