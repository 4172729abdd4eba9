using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 清除做法
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ClearMethodCommand : BaseCommand
    {
        /// <summary>
        /// After the clear-method dialog is confirmed, removes the methods (bill and quota, set by hand or
        /// automatically) of the current model's components; Cancelled when it is not.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
            {
                return Result.Cancelled;
            }

            ClearMethodView view = MefContainer.Container.GetExportedValue<ClearMethodView>();
            if (view.ShowDialog() != true)
            {
                return Result.Cancelled;
            }
            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            model.QdMethodManager.ClearAllMethodInstance();
            model.DeMethodManager.ClearAllMethodInstance();
            model.QdMethodManager.FailedInstances.Clear();
            model.DeMethodManager.FailedInstances.Clear();
            return Result.Succeeded;
        }
    }
}
