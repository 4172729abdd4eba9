namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// A component class (构件类别) of the modelling tree.
    /// </summary>
    public class ModelingCategoryViewModel : ModelingViewModel, BasicComponentInfoDbModelViewModel
    {
    }
}
