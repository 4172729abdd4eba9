using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// 查找外墙: the add-in's one exterior-wall window (its shared service's) opens on the active view's storey,
    /// modeless; what it judges and keeps is the storey's exterior walls that 外墙边界, 外墙装饰 and 脚手架边界 read.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class FindExteriorWallsCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (ValidateEnvironment(commandData.Application.ActiveUIDocument) == false)
                return Result.Cancelled;
            ValidateDocument(commandData.Application.ActiveUIDocument.Document);

            AddInStartup.GetInstance().IoCContainer.GetInstance<FindExteriorWallsService>().PopupFindExteriorWallsWindow(commandData.Application);
            return Result.Succeeded;
        }
    }
}
