/*
 * Base for project-setting commands with a narrower error policy than BaseCommand. Execute audits
 * and then runs ExecuteInternal, whose result is the only way to return anything other than
 * Cancelled. An already-open file shows a warning with the exception's message. Any other
 * exception is logged and its full text is shown, also as a warning.
 */
using System;
using System.Text;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Helpers;
using Category = BriraLin.RAC.UserInterfaces.Helpers.Category;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract class BaseForProjSettingCommand : CommandCommon, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            try
            {
                AuditCommandBehavior(commandData);
                return ExecuteInternal(commandData, ref message, elements);
            }
            catch (FileAlreadyOpenException ex)
            {
                RaconLogHelper.WriteLog(ex.ToString());
                MessageBox.Show(ex.Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
            } 
            catch (Exception ex)
            {
                RaconLogHelper.WriteLog(ex.ToString(), Category.Exception);
                MessageBox.Show(ex.ToString(), LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return Result.Cancelled;
            }

            // Reached only after the FileAlreadyOpenException handler, so that case also ends as
            // Cancelled.
            return Result.Cancelled;
        }

        protected abstract Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements);
    }
}
