using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// A construct type (构造类型) of the modelling tree.
    /// </summary>
    public class ModelingConstructViewModel : ModelingViewModel
    {
        public ConstructTypeID ConstructTypeId { get; set; }
    }
}
