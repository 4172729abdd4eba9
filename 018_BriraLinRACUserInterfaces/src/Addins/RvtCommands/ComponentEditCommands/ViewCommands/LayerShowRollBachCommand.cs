using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 构件层次显示(暗显): as the layer display, but every category starts dimmed (half transparent),
    /// so the ones chosen to be shown stand out against the rest of the model.
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class LayerShowRollBachCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return new LayerShowCommand().Show(commandData, LayerShowMode.暗显);
        }
    }
}
