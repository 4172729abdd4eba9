/*
 * Opens the element colour window after giving the view model a reference to it. Both the window
 * and the view model come from the MEF container. SetCurrentView is called before ShowDialog
 * because ShowDialog blocks until the window closes.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ElementColorSet;
using BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels;
using BriraLin.RAC.UserInterfaces.Addins.Commands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Opens the element colour window, which colours the elements of each component type.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class SetElementColor : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var elementColorSetWindow = MefContainer.Container.GetExportedValue<ElementColorSetWindow>();
            MefContainer.Container.GetExportedValue<ElementColorSetViewModel>().SetCurrentView(elementColorSetWindow);
            elementColorSetWindow.ShowDialog();
            // Succeeded is returned whatever the user did in the window, and with no catch here,
            // exceptions leave ExecuteInternal.
            return Result.Succeeded;
        }
    }


}
