/*
 * Shows the model check window modally after handing its view model the Revit application. The
 * window is taken from the MEF container, and the whole call runs inside a logger action that is
 * popped in the finally block. Exceptions are shown to the user and the result stays Succeeded.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    [Transaction(TransactionMode.Manual)]
    public class ModelCheckCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            Document Doc = Commanddata.Application.ActiveUIDocument.Document;
            


            Logger.PushAction("ModelCheckCommand", this.GetType().Name);
            try
            {

                // The model check window of the modelling screens (ModelCheckWindow), over the
                // active document.
                var w = MefContainer.Container.GetExportedValue<ModelCheckWindow>();
                // InitProperties runs before ShowDialog because ShowDialog blocks until the window
                // closes, so anything set afterwards would only reach a closed window.
                w.ViewModel.InitProperties(Commanddata.Application);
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
