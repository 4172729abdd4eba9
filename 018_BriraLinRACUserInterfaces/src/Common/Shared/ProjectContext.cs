using System;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.IO;

namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// The project of the active document while a command works on it: the document the
    /// selection filters read, and the project model the command loads.
    /// </summary>
    public class ProjectContext : IDisposable
    {
        private ProjectContext(UIDocument uiDocument, ProjectAccess access)
        {
            UIDocument = uiDocument;
            Access = access;
        }

        /// <summary>
        /// The active document of the context that is open; null when none is.
        /// </summary>
        public static UIDocument CurrentUIDocument { get; private set; }

        public UIDocument UIDocument { get; private set; }

        public ProjectAccess Access { get; private set; }

        /// <summary>
        /// Opens the context over the application's active document.
        /// </summary>
        public static ProjectContext CreateAs(UIApplication application, ProjectAccess access)
        {
            var uiDocument = application.ActiveUIDocument;
            if (uiDocument == null || uiDocument.Document == null)
            {
                throw new InvalidOperationException("No project document is open.");
            }
            CurrentUIDocument = uiDocument;
            return new ProjectContext(uiDocument, access);
        }

        /// <summary>
        /// Loads the document's project model (made when the document has none yet) and its
        /// project file.
        /// </summary>
        public void LoadData()
        {
            var manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var document = new RvtWrapper.DB.Document(UIDocument.Document);
            manager.CheckRevitModelOrCreate(document);
            MefContainer.Container.GetExportedValue<IProjectService>().LoadProject(manager.GetRevitModel(document));
        }

        public void Dispose()
        {
            if (CurrentUIDocument == UIDocument)
            {
                CurrentUIDocument = null;
            }
        }
    }
}
