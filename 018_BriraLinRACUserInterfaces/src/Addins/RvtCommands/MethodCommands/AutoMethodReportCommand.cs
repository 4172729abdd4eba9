using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 套做法报告
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class AutoMethodReportCommand : BaseCommand, IExternalCommandAvailability
    {
        /// <summary>
        /// Shows the report of the last automatic method run: the components no template fitted. The
        /// window stays open beside Revit so that a double-clicked component can be shown.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
            {
                return Result.Cancelled;
            }

            AutoMethodReportView view = MefContainer.Container.GetExportedValue<AutoMethodReportView>();
            view.ShowInTaskbar = false;
            view.Initialize(commandData.Application);
            view.Show();
            return Result.Succeeded;
        }

        #region IExternalCommandAvailability 成员

        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            // The command is always available, whatever is selected.
            return true;
        }
        #endregion
    }
}
