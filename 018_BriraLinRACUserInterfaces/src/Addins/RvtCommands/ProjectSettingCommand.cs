using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// 工程设置: opens the project settings wizard (calculation mode, storeys, structure, component naming and the
    /// project's features) over the active project.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ProjectSettingCommand : BaseForProjSettingCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            MefContainer.Container.GetExportedValue<MainWindow>().ShowDialog();
            return Result.Succeeded;
        }
    }
}
