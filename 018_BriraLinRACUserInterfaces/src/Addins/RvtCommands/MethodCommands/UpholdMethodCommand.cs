using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Views;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 做法维护
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class UpholdMethodCommand : BaseCommand
    {
        /// <summary>
        /// Opens the method upkeep screen (做法维护): the bill methods of each component type, their
        /// quota items and features, over the model's templates or the rule database's.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
            {
                return Result.Cancelled;
            }
            ValidateDocument(uiDocument.Document);

            QdUpholdMethodView view = MefContainer.Container.GetExportedValue<QdUpholdMethodView>();
            view.QdUpholdMethodViewModel.Initilize();
            view.ShowDialog();
            return Result.Succeeded;
        }
    }
}
