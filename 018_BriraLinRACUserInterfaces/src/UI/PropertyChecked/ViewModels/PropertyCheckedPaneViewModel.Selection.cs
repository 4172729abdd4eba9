using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    /// <summary>
    /// The pane follows Revit's selection: the components of the selected elements, their common
    /// properties and values.
    /// </summary>
    public partial class PropertyCheckedPaneViewModel
    {
        private ICollection<ElementId> _shownSelection = new List<ElementId>();

        /// <summary>
        /// While Revit idles the pane reads its selection; a changed selection is shown. A closed
        /// document clears the pane.
        /// </summary>
        private void HookEvents(UIControlledApplication uiapp)
        {
            uiapp.Idling += OnIdling;
            uiapp.ViewActivated += OnViewActivated;
            uiapp.ControlledApplication.DocumentClosed += OnDocumentClosed;
        }

        private void OnIdling(object sender, IdlingEventArgs e)
        {
            var app = sender as UIApplication;
            var uiDocument = app == null ? null : app.ActiveUIDocument;
            if (uiDocument == null)
            {
                return;
            }
            var ids = uiDocument.Selection.GetElementIds();
            if (ids.Count == _shownSelection.Count && ids.All(_shownSelection.Contains))
            {
                return;
            }
            _shownSelection = ids;
            InitializePaneDataSource(ids.Select(uiDocument.Document.GetElement).Where(x => x != null).ToList());
        }

        private void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            _shownSelection = new List<ElementId>();
            SelectedComponents = new List<ModelInstance>();
            ClearPaneDataSource();
        }

        private void OnDocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            OnViewActivated(sender, null);
        }

        /// <summary>
        /// The components the project model maps the elements to (elements of no component are left out).
        /// </summary>
        public IList<ModelInstance> ComponentsOf(IList<Element> elements)
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            if (model == null || model.ModelComponentManager == null)
            {
                return new List<ModelInstance>();
            }
            return elements.Select(RvtWrapperUtils.WapperElement).Where(x => x != null)
                .Select(model.ModelComponentManager.GetModelInstance).Where(i => i != null).ToList();
        }

        /// <summary>
        /// The properties of a component: those of its component class (构件类别).
        /// </summary>
        private IList<PropertyItem> PropertiesOf(ModelInstance instance)
        {
            if (GroupManager == null || instance.ComponentType == ComponentType.Null)
            {
                return new List<PropertyItem>();
            }
            return GroupManager.GetProperties(instance.ComponentType) ?? new List<PropertyItem>();
        }

        /// <summary>
        /// A property with the selected components' values of it (text; empty where a component has none).
        /// </summary>
        private MultiAttribute Multi(PropertyItem item, IList<ModelInstance> instances)
        {
            var properties = RevitModelManager == null || RevitModelManager.ActiveRevitModel == null ? null : RevitModelManager.ActiveRevitModel.ComponentPropertyMgr;
            var values = instances.Select(i =>
            {
                var property = properties == null ? null : properties.GetProperty(i, item.Code);
                return property == null ? item.DefaultValue ?? string.Empty : property.Text ?? property.Value.ToString();
            }).ToList();
            return new MultiAttribute(item, values);
        }

        private static bool IsIdentical(PropertyItem left, PropertyItem right)
        {
            return new MultiComparer().Equals(left, right);
        }
    }
}
