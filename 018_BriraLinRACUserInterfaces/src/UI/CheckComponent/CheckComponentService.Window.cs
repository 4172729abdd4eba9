using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
    public partial class CheckComponentService
    {
        /// <summary>
        /// Opens the check window on the element: its own component instances of the current
        /// project model and those of the components it holds (a wall's doors and windows).
        /// </summary>
        public void PopupCheckComponentWindow(UIDocument document, Element element)
        {
            CloseCheckComponentWindow();
            var components = ModelInstancesOf(element).Concat(FindNestedComponents(element)).Distinct().ToList();
            var window = MefContainer.Container.GetExportedValue<CheckComponentWindow>();
            window.CheckComponentViewModel.UiDoc = document;
            window.CheckComponentViewModel.ShallHideSelectedComponent = ShallHideSelectedComponent;
            window.CheckComponentViewModel.Initialize(element, components);
            window.Closed += (s, e) => { if (CurrentWindow == window) CurrentWindow = null; };
            CurrentWindow = window;
            window.Show();
        }

        /// <summary>The element the user picks (in a linked model, the linked element); null when the pick is cancelled.</summary>
        public Element PickComponent(UIDocument uiDocument, ObjectType objectType)
        {
            try
            {
                var reference = uiDocument.Selection.PickObject(objectType);
                var element = uiDocument.Document.GetElement(reference);
                var link = element as RevitLinkInstance;
                if (link != null)
                    element = link.GetLinkDocument() == null ? null : link.GetLinkDocument().GetElement(reference.LinkedElementId);
                return element;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return null;
            }
        }

        private IEnumerable<ModelInstance> ModelInstancesOf(Element element)
        {
            return this.ModelComponentManager.GetModelInstances(element.UniqueId);
        }
    }
}
