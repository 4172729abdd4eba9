using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels
{
    /// <summary>
    /// What the brick-mould command reads to take the foundations (ZhuanMoCreationCommand.GetSelectedElements).
    /// </summary>
    public partial class ZhuanMoCreatorViewModel
    {
        /// <summary>The category of the elements the moulds are laid round.</summary>
        public Category SelectedRoom { get; set; }

        /// <summary>The category of the slabs (筏板) among them.</summary>
        public Category SelectedSlab { get; set; }
    }
}
