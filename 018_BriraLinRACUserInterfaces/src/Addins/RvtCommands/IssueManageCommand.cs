using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// Manages the project's issues, which the collaboration server keeps.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class IssueManageCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            return Configs.CollaborationServer.Unreachable("问题管理", "管理工程的问题");
        }
    }
}
