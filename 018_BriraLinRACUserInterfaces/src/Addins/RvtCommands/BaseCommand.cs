/*
 * Base for Revit commands that share one error policy. Execute runs the audit from CommandCommon
 * and then the subclass's ExecuteInternal, and turns each known exception type into a log entry
 * plus either a message box or a Solve call. Two exception types count as a finished run and
 * return Succeeded; every other caught failure returns Cancelled.
 */
using System;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;
using Category = BriraLin.RAC.UserInterfaces.Helpers.Category;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract partial class BaseCommand : CommandCommon, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            try
            {
                // Runs before the command body, so an exception from the audit goes through the
                // same handlers. With the default IsNeedAudit it returns at once.
                AuditCommandBehavior(commandData);
                return ExecuteInternal(commandData, ref message, elements);
            }
            catch (FileAlreadyOpenException ex)
            {
                RaconLogHelper.WriteLog(ex.ToString());
                MessageBox.Show(ex.Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (ExchangeOperateExceptionPlus exc)
            {
                RaconLogHelper.WriteLog(exc.ToString());
                MessageBox.Show(
                    LanguageResourceHelper.GetString("FCCompleteForThisTime"),
                    LanguageResourceHelper.GetString("I_Information"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);

                // This exception is reported to the user as a completed run, not as a failure.
                return Result.Succeeded;
            }
            catch (ExchangeOperateException ex)
            {
                RaconLogHelper.WriteLog(ex.ToString());
                MessageBox.Show(ex.Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Error);
            } 
            catch (ExchangeAbortPromptException exx) 
            {
                RaconLogHelper.WriteLog(exx.ToString());
                // Shows the exception's own text when it has any; a null, empty or whitespace
                // message falls back to the generic completion text.
                if (!String.IsNullOrWhiteSpace(exx.Message))
                {
                    MessageBox.Show(exx.Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(
                        LanguageResourceHelper.GetString("FCCompleteForThisTime"),
                        LanguageResourceHelper.GetString("I_Information"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                }
                // The same exception is logged a second time, now under the RaconPrompt category,
                // after the modal box is closed.
                RaconLogHelper.WriteLog(exx.ToString(), Category.RaconPrompt);
                return Result.Succeeded;
            }
            catch (ComponentsSelectPlaceholderNotFoundException ex)
            {
                RaconLogHelper.WriteLog(ex.ToString(), Category.Exception);
                // Logged under the Exception category and then handed to the exception's own
                // Solve; the method then returns Cancelled.
                ex.Solve();
            }
            catch (ExchangeElementChangedOperationException ex)
            {
                RaconLogHelper.WriteLog(ex.ToString(), Category.Exception);
                ex.Solve();
            }
            catch (Exception ex)
            {
                RaconLogHelper.WriteLog(ex.ToString(), Category.Exception);
                // Unrecognized failures show the full ToString text, stack trace included, not
                // just the message.
                MessageBox.Show(
                    ex.ToString(),
                    LanguageResourceHelper.GetString("I_Information"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Subclasses put the command body here; any exception they let escape is handled by
        /// Execute.
        /// </summary>
        protected abstract Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements);
    }
}
