using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 构件层次显示: from a 3D view, the categories chosen in the layer window are shown (or dimmed)
    /// in a new custom 3D view and the others hidden; every category starts shown.
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class LayerShowCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Show(commandData, LayerShowMode.显示);
        }

        internal Result Show(ExternalCommandData commandData, LayerShowMode defaultMode)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            if (!(uiDocument.Document.ActiveView is View3D))
            {
                MessageBox.Show("请在三维视图中使用构件层次显示", "构件层次显示");
                return Result.Cancelled;
            }
            var window = new LayerShowWindow(uiDocument.Document, defaultMode);
            if (window.ShowDialog() != true)
                return Result.Cancelled;
            window.ShowIn(uiDocument);
            return Result.Succeeded;
        }
    }
}
