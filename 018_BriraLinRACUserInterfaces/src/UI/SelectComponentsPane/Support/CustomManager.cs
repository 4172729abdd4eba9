using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using Pane = BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModelDatas;

namespace BriraLin.RAC.ExtensionService.Core.Contracts.UISupport
{
    /// <summary>
    /// The component selection pane's work on the model: documents by name, components of elements,
    /// the tree's nodes.
    /// </summary>
    public class CustomManager
    {
        /// <summary>
        /// The loaded document of the model file of this name (its title); null when none.
        /// </summary>
        public Document GetLoadedSameDocument(IList<Document> documents, string fileName)
        {
            return documents == null ? null : documents.FirstOrDefault(d => d.Title == fileName);
        }

        /// <summary>
        /// The loaded document, of those whose components the project maps, with this title.
        /// </summary>
        public Document GetMappedSameDocument(IList<Document> documents, string title)
        {
            return GetLoadedSameDocument(documents, title);
        }

        /// <summary>
        /// The component of an element (null when the project maps it to none); the tree gets its
        /// node under its type and model file.
        /// </summary>
        public ModelInstance CreateModelInstance(ObservableCollection<ComponentViewModelData> datas, Element element)
        {
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.GetRevitModel(new BriraLin.RvtWrapper.DB.Document(element.Document));
            var instance = model == null || model.ModelComponentManager == null ? null
                : model.ModelComponentManager.GetModelInstance(new BriraLin.RvtWrapper.DB.Document(element.Document).GetElement(element.UniqueId));
            if (instance == null)
            {
                return null;
            }
            var fileNode = datas.Where(n => n.Name == element.Category.Name).SelectMany(n => n.SubNodes.OfType<ComponentViewModelData>())
                .FirstOrDefault(n => n.Name == element.Document.Title);
            if (fileNode != null && !fileNode.SubNodes.OfType<ComponentViewModelData>().Any(n => n.ComponentInstance == instance))
            {
                fileNode.SubNodes.Add(new ComponentViewModelData
                {
                    Name = instance.Name,
                    UniqueId = instance.UniqueId,
                    IsShown = true,
                    ComponentInstance = instance,
                    IconPath = Pane.App.IconPathOf(instance),
                    Level = Pane.App.LevelOf(instance)
                });
            }
            return instance;
        }

        /// <summary>
        /// Whether the component stands for this element of this document.
        /// </summary>
        public bool BindDrawElement(ModelInstance instance, Document document, Element element)
        {
            return document != null && ReferenceEquals(element.Document, document) && instance.UniqueId == element.UniqueId;
        }

        /// <summary>
        /// The components' nodes show whether the new active view shows them.
        /// </summary>
        public void ExecuteTabOrViewChanged(View view, IEnumerable<CheckableTreeNode> datas)
        {
            foreach (var node in datas.OfType<ComponentViewModelData>())
            {
                if (node.ComponentInstance != null && view != null)
                {
                    var element = view.Document.GetElement(node.ComponentInstance.UniqueId);
                    node.IsShown = element != null && !element.IsHidden(view);
                }
                ExecuteTabOrViewChanged(view, node.SubNodes);
            }
        }

        /// <summary>
        /// Checks the nodes of the selected components under the node.
        /// </summary>
        public void UpdateSelectCheckBox(IList<ModelInstance> selectedItems, ComponentViewModelData node)
        {
            if (node == null)
            {
                return;
            }
            foreach (var child in node.SubNodes.OfType<ComponentViewModelData>())
            {
                if (child.ComponentInstance != null)
                {
                    child.IsChecked = selectedItems.Contains(child.ComponentInstance);
                }
                UpdateSelectCheckBox(selectedItems, child);
            }
        }

        /// <summary>
        /// The element instances of the document.
        /// </summary>
        public IEnumerable<Element> GetAllElements(Document document)
        {
            return document == null ? Enumerable.Empty<Element>() : new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements();
        }

        /// <summary>
        /// The given new nodes made the nodes of the element (named by its unique id).
        /// </summary>
        public IList<CheckableTreeNode> GetSubNodes(Element element, List<CheckableTreeNode> nodes)
        {
            foreach (var node in nodes.OfType<ComponentViewModelData>())
            {
                node.Name = element == null ? string.Empty : element.Name;
                node.UniqueId = element == null ? string.Empty : element.UniqueId;
                node.IsShown = true;
            }
            return nodes;
        }
    }
}
