using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The Revit document the add-in works on: the document of the current project model.
    /// </summary>
    public class DocumentService
    {
        private static readonly DocumentService instance = new DocumentService();

        public static DocumentService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The host document behind the current project model's document; null when none is open.
        /// </summary>
        public Document CurrentDocument
        {
            get
            {
                var document = MefContainer.Container.GetExportedValue<IRevitModelManager>().Document as BriraLin.RvtWrapper.DB.Document;
                return document == null ? null : document.RvtDocument;
            }
        }

        /// <summary>
        /// The current project model's document as the project it holds; null when none is open.
        /// </summary>
        public ProjectDocument ProjectDoc
        {
            get
            {
                var document = CurrentDocument;
                return document == null ? null : new ProjectDocument(document);
            }
        }
    }
}
