/*
 * Opens the component panel strip for the active document only when a login is found for it;
 * otherwise it reports that the user is not logged in and cancels. The document's URL is passed to
 * SecretParam, and the latest secret it returns supplies the user and token that are checked
 * before the panel is shown.
 */
using System.Windows;  // MessageBox
using Autodesk.Revit.Attributes;  // Regeneration, Transaction
using BriraLin.RAC.UserInterfaces.ComponentPanels;  // PanelStrip
using BriraLin.RvtWrapper;  // BaseCommand
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.View;  // ViewExtension
using BriraLin.Services;  // RacUser
using BriraLin.Services.Request;  // SecretParam
using Autodesk.Revit.DB;  // Document, ElementSet
using Autodesk.Revit.UI;  // UIDocument

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ComponentShowPaneCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            Document doc = uiDocument.Document;

            string rvtUrl = doc.GetBriraLinUrl();
            var secretParam = new SecretParam(rvtUrl);
            RacUser racUser = secretParam.GetLatestSecret();
            // A user whose token is empty or only whitespace counts as not logged in, the same as
            // having no user at all.
            if (racUser == null || string.IsNullOrWhiteSpace(racUser.Token))
            {
                BaseCommand.BlockNotLogin();
                return Result.Cancelled;
            }

            PanelStrip.Instance.DisplayMode = true;
            PanelStrip.Instance.Show(commandData.Application);

            return Result.Succeeded;
        }
    }
}
