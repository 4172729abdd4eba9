using System;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.LocateComponent.ExternalEvent;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Locating a component in Revit (the locate windows of the model check and the component
    /// lists): its element is selected and shown in the active view, the view's other elements made
    /// see-through; the elements made so are recorded with the locate manager of the project model.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LocateComponentViewModel : NotificationObject
    {
        private string _title;
        private UIApplication _uiApp;

        [Import(AllowDefault = true)]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import(AllowDefault = true)]
        public LocateComponent.LocateComponentManager LocateComponentManager { get; set; }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// The element located.
        /// </summary>
        public Element Element { get; private set; }

        /// <summary>
        /// The component of the element.
        /// </summary>
        public ModelInstance Component { get; private set; }

        /// <summary>
        /// The window's owner (Revit's main window).
        /// </summary>
        public IntPtr OwnerHandle { get; private set; }

        /// <summary>
        /// Selects the element and shows it.
        /// </summary>
        public void Initialize(UIApplication uiApp, IntPtr handle, Element element, ModelInstance component)
        {
            _uiApp = uiApp;
            OwnerHandle = handle;
            Element = element;
            Component = component;
            Title = component != null && component.ComponentDef != null ? component.ComponentDef.Name : element == null ? null : element.Name;
            if (element != null && uiApp != null && uiApp.ActiveUIDocument != null)
            {
                uiApp.ActiveUIDocument.Selection.SetElementIds(new[] { element.Id });
                uiApp.ActiveUIDocument.ShowElements(element.Id);
            }
        }

        /// <summary>
        /// Makes the other elements of the active view see-through (the given part of their surfaces,
        /// 0 to 1) at Revit's next idle time.
        /// </summary>
        public void ApplyTransparency(float surfaceTransparency, float cutTransparency)
        {
            if (_uiApp == null || Element == null)
            {
                return;
            }
            var handler = new SetTransparencyEvent();
            handler.SetTransparency = app => SetTransparency(app, (int)Math.Round(surfaceTransparency * 100));
            Autodesk.Revit.UI.ExternalEvent.Create(handler).Raise();
        }

        private void SetTransparency(UIApplication app, int transparency)
        {
            var document = app.ActiveUIDocument == null ? null : app.ActiveUIDocument.Document;
            var view = document == null ? null : document.ActiveView;
            if (view == null)
            {
                return;
            }
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            var others = new FilteredElementCollector(document, view.Id).WhereElementIsNotElementType().ToElementIds().Where(id => id != Element.Id).ToList();
            using (var transaction = new Transaction(document, "SetTransparency"))
            {
                transaction.Start();
                foreach (var id in others)
                {
                    view.SetElementOverrides(id, new OverrideGraphicSettings().SetSurfaceTransparency(transparency));
                    if (model != null && LocateComponentManager != null)
                    {
                        LocateComponentManager.AddElementId(model, id);
                    }
                }
                transaction.Commit();
            }
        }
    }
}
