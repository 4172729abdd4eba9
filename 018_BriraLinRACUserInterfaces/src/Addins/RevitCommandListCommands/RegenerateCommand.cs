/*
 * Regenerates the active project's Revit document in a transaction of its own, reaching it through
 * the model manager exported by the MEF container. With no active model, or a document that is not
 * the wrapper type, it returns without changing anything.
 */
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.Addins.RevitCommandListCommands
{
    /// <summary>Regenerates the active project's document (after its storey data was updated).</summary>
    public class RegenerateCommand
    {
        public void ExecuteCommand()
        {
            IRevitModelManager manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var wrapper = manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            if (wrapper == null)
            {
                return;
            }
            // The document can only be changed inside a started transaction, which is committed
            // straight after.
            using (var transaction = new Transaction(wrapper.RvtDocument, "Regenerate"))
            {
                transaction.Start();
                wrapper.RvtDocument.Regenerate();
                transaction.Commit();
            }
        }
    }
}
