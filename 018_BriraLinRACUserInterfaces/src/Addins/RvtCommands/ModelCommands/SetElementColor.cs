using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.RvtElement.Wapper.DocumentWrapping;
using BriraLin.RAC.Core.Utility;
using BriraLin.RAC.UserInterfaces.Addins.Commands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Stub colouring command. It makes no changes and always reports success.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class SetElementColor : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            return Result.Succeeded;
        }
    }


}
