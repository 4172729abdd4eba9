using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The host document of the current project model.
    /// </summary>
    public class ProjectDocument
    {
        public ProjectDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        /// <summary>
        /// Whether the project's document is the one active in Revit.
        /// </summary>
        public bool IsActive
        {
            get
            {
                var active = new UIDocument(Document).Application.ActiveUIDocument;
                return active != null && active.Document.Equals(Document);
            }
        }
    }

    /// <summary>
    /// Brings a project's document to the front in Revit.
    /// </summary>
    public class ProjectBindingManager
    {
        private static readonly ProjectBindingManager instance = new ProjectBindingManager();

        public static ProjectBindingManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Makes the project's document the active one (a document never saved has no path to open by
        /// and stays as it is).
        /// </summary>
        public void ActivateProject(ProjectDocument project)
        {
            if (!string.IsNullOrEmpty(project.Document.PathName))
            {
                new UIDocument(project.Document).Application.OpenAndActivateDocument(project.Document.PathName);
            }
        }
    }
}
