namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// The structure the main element of a combination is mapped to.
    /// </summary>
    public partial class CombineMainModelViewModel
    {
        private readonly StructureModelViewModel _topStructureModel = new StructureModelViewModel();

        /// <summary>
        /// The top structure (主构件) of the combination: its category and component type.
        /// </summary>
        public StructureModelViewModel TopStructureModel
        {
            get { return _topStructureModel; }
        }
    }
}
