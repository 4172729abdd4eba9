using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.BuildingTree.ViewModels
{
    /// <summary>
    /// The building tree's window (a collaboration platform's); its command form is the one shared.
    /// </summary>
    public class BuildingTreeForm : BimWindowBase
    {
        private static BuildingTreeForm commandForm;

        public BuildingTreeForm()
        {
            Title = "楼栋树";
        }

        public static BuildingTreeForm CommandForm
        {
            get { return commandForm ?? (commandForm = new BuildingTreeForm()); }
        }
    }
}
