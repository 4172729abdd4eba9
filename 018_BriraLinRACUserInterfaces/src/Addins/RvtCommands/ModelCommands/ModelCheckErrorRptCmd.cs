/*
 * Builds a model checking error report for the active document and shows it in a modal report
 * window. The report is constructed first and passed to the window's constructor, so the window
 * receives the finished report object. Construction and display sit in one try block, so a failure
 * in either is shown in a message box and the command still returns Succeeded.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.View;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    [Transaction(TransactionMode.Manual)]
    public class ModelCheckErrorRptCmd : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            Document Doc = Commanddata.Application.ActiveUIDocument.Document;



            Logger.PushAction("ModelCheckCommand", this.GetType().Name);
            try
            {
                ModelCheckingErrorReport CheckErrorRpt = new ModelCheckingErrorReport(Doc);

                Window w = new RAC.UserInterfaces.ModelingUI.View.ModelCheckErrorReport(CheckErrorRpt);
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
