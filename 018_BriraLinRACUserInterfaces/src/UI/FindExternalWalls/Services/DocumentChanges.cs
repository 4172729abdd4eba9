using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.Transaction
{
    /// <summary>
    /// The changes made to a document inside a transaction still open on it.
    /// </summary>
    public static class DocumentChanges
    {
        /// <summary>
        /// Whether changes are pending on the document: with openTransactions, whether a transaction
        /// is open on it.
        /// </summary>
        public static bool HaveChanges(IDocument document, bool openTransactions)
        {
            var host = Host(document);
            return openTransactions && host != null && host.IsModifiable;
        }

        /// <summary>
        /// Whether changes are pending on the active project's document.
        /// </summary>
        public static bool HaveChanges()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return manager != null && HaveChanges(manager.Document, true);
        }

        /// <summary>
        /// Brings the pending changes into the document's model (regenerates it).
        /// </summary>
        public static void Commit(IDocument document)
        {
            var host = Host(document);
            if (host != null && host.IsModifiable)
            {
                host.Regenerate();
            }
        }

        private static Autodesk.Revit.DB.Document Host(IDocument document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper == null ? null : wrapper.RvtDocument;
        }
    }
}
