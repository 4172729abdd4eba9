using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ExternalEvents
{
    /// <summary>
    /// The model pane's event: the component picked in the pane is selected and shown in Revit.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentShowEvent
    {
        /// <summary>
        /// The document of the component to show.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// The component to show (a ModelInstance).
        /// </summary>
        public object CustomObject { get; set; }

        /// <summary>
        /// The view it was picked in.
        /// </summary>
        public View ActiveView { get; set; }

        /// <summary>
        /// Selects the component's element and shows it; false when there is none to show in the active document.
        /// </summary>
        private bool ShowCustomObject(UIApplication app)
        {
            var instance = CustomObject as ModelInstance;
            var uiDocument = app.ActiveUIDocument;
            if (instance == null || uiDocument == null || Document == null || !ReferenceEquals(uiDocument.Document, Document))
            {
                return false;
            }
            var element = Document.GetElement(instance.RvtId);
            if (element == null)
            {
                return false;
            }
            uiDocument.Selection.SetElementIds(new[] { element.Id }.ToList());
            uiDocument.ShowElements(element.Id);
            return true;
        }
    }
}
