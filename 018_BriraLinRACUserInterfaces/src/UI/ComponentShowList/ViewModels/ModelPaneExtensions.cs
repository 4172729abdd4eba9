using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels
{
    /// <summary>
    /// The host documents behind the project model's wrappers, as the model pane reads them.
    /// </summary>
    public static class ModelPaneExtensions
    {
        /// <summary>
        /// The open Revit documents of the project models.
        /// </summary>
        public static IEnumerable<Document> GetOpenDocument(this IRevitModelManager manager)
        {
            return manager.RevitModels.Where(m => m != null).Select(m => m.ModelDoc.RevitDocument())
                .Where(d => d != null && d.IsValidObject).ToList();
        }

        /// <summary>
        /// The Revit document a wrapper holds; null for none.
        /// </summary>
        public static Document RevitDocument(this IDocument document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper == null ? null : wrapper.RvtDocument;
        }
    }
}
