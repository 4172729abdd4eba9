using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.RevitSdkHelper
{
    /// <summary>
    /// The host application the add-in's panes were set up with, and the document they work on.
    /// </summary>
    public static class Toolbox
    {
        public static UIControlledApplication UiControlledApp { get; set; }

        /// <summary>
        /// The Revit document of the project model the add-in works on (the model manager's active
        /// one); null when there is none.
        /// </summary>
        public static Document GetRevitDocument(this UIControlledApplication application)
        {
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var document = manager == null ? null : manager.Document as BriraLin.RvtWrapper.DB.Document;
            return document == null || !document.RvtDocument.IsValidObject ? null : document.RvtDocument;
        }
    }
}
