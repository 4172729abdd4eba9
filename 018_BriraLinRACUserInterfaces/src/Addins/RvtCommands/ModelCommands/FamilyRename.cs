/*
 * Opens the family rename window as a modal dialog inside a named logger action. The window comes
 * from the MEF container. Any exception it throws is shown in a message box rather than passed on,
 * and the command reports Succeeded in either case.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename;


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    [Transaction(TransactionMode.Manual)]
    public class FamilyRename : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            Document Doc = Commanddata.Application.ActiveUIDocument.Document;



            // PushAction is paired with the PopAction in the finally block, so the action is
            // closed whether the dialog returns normally or throws.
            Logger.PushAction("FamilyRename", this.GetType().Name);
            try
            {

                // The family rename window of the modelling screens (FamilyRenameView).
                Window w = MefContainer.Container.GetExportedValue<FamilyRenameView>();
                w.ShowDialog();
 
            }
            catch (Exception e)
            {
                CommandUtils.ShowExceptionMessageBox(e);
            }
            finally
            {
                Logger.PopAction();
            }


            return ret;
        }
    }
}
