using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views
{
    /// <summary>
    /// The plan window's rename dialog: the plan name window with its own view model (made with the project and its
    /// IO, of which the name asks nothing).
    /// </summary>
    public class ReName : NewPlanNameView
    {
        public ReName(IRevitModelManager revitModelManager, ICommonIoService commonIoService)
        {
            NewPlanNameViewModel = new NewPlanNameViewModel();
        }
    }
}
