using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// The selection of the document the choice-set pane's view shows: it follows the elements selected in
    /// Revit (their components).
    /// </summary>
    public class DynamicSelectionManager : SelectionManager
    {
        private static DynamicSelectionManager _current;
        private ICollection<ElementId> _read = new List<ElementId>();

        public DynamicSelectionManager(Document document)
        {
            Selection.RevitDocument = document;
            _current = this;
        }

        /// <summary>
        /// Whether Revit's selection in the current document changed since the pane last read it; set
        /// false, the present selection counts as read.
        /// </summary>
        public static bool UpdataItemsElement
        {
            get { return _current != null && !_current.RevitSelection().ToList().SequenceEqual(_current._read); }
            set
            {
                if (!value && _current != null)
                {
                    _current._read = _current.RevitSelection().ToList();
                }
            }
        }

        /// <summary>
        /// The selection becomes the components of the elements selected in Revit.
        /// </summary>
        public void UpdataSelectedItemsElement()
        {
            var document = Selection.RevitDocument;
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null || document == null ? null : manager.GetRevitModel(new BriraLin.RvtWrapper.DB.Document(document));
            var components = new List<ModelInstance>();
            if (model != null && model.ModelComponentManager != null)
            {
                var wrapper = new BriraLin.RvtWrapper.DB.Document(document);
                components.AddRange(RevitSelection().Select(id => document.GetElement(id)).Where(e => e != null)
                    .Select(e => model.ModelComponentManager.GetModelInstance(wrapper.GetElement(e.UniqueId))).Where(i => i != null));
            }
            FireSelectionChangedEvent(this, new SelectionChangedEventArgs { SelectedList = components });
        }

        private IEnumerable<ElementId> RevitSelection()
        {
            var document = Selection.RevitDocument;
            if (document == null || !document.IsValidObject)
            {
                return Enumerable.Empty<ElementId>();
            }
            return new UIDocument(document).Selection.GetElementIds().OrderBy(id => id.IntegerValue);
        }
    }
}
