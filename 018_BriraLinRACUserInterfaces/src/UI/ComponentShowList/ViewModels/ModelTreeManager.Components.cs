using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Bcf.v1.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels
{
    /// <summary>
    /// The model pane's component tree: the components the project model maps Revit elements to, by
    /// layer (楼层), then component type (墙, 梁 ...), then component. The element tree lists them; the view
    /// tree checks those shown in the active view, and Apply keeps the checked ones shown.
    /// </summary>
    public class ModelTreeManager
    {
        /// <summary>
        /// Text of the layer node of components whose layer the project does not know.
        /// </summary>
        public const string NoLayerName = "未分层";

        // Held as objects: the tree is built where WPF is not loaded (the images are read only by the view).
        private static object _checkedIconSource;
        private static object _uncheckedIconSource;
        private static object _checkboxNullIconSource;

        private readonly IRevitModelManager _revitModelManager;
        private readonly IRevitMappingManager _revitMappingManager;
        private readonly IComponentGroupManager _groupManager;
        private readonly ObservableCollection<ModelTreeNode> _treeItems = new ObservableCollection<ModelTreeNode>();

        public ModelTreeManager(IRevitModelManager revitModelManager, IRevitMappingManager revitMappingManager, IComponentGroupManager groupManager)
        {
            _revitModelManager = revitModelManager;
            _revitMappingManager = revitMappingManager;
            _groupManager = groupManager;
            TreeItems = new ReadOnlyObservableCollection<ModelTreeNode>(_treeItems);
        }

        /// <summary>
        /// Raised when the tree was built anew or a node's check changed.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// The layer nodes.
        /// </summary>
        public ReadOnlyObservableCollection<ModelTreeNode> TreeItems { get; private set; }

        /// <summary>
        /// The check-box images of the nodes (one instance each, so that a node's image tells its state).
        /// </summary>
        public static ImageSource CheckedIconSource
        {
            get { return (ImageSource)(_checkedIconSource ?? (_checkedIconSource = UISetting.CheckedIconSource)); }
        }

        public static ImageSource UncheckedIconSource
        {
            get { return (ImageSource)(_uncheckedIconSource ?? (_uncheckedIconSource = UISetting.UncheckedIconSource)); }
        }

        public static ImageSource CheckboxNullIconSource
        {
            get { return (ImageSource)(_checkboxNullIconSource ?? (_checkboxNullIconSource = UISetting.CheckboxNullIconSource)); }
        }

        /// <summary>
        /// The tree of the components the project model maps elements of the active document to.
        /// </summary>
        public void Load()
        {
            Build(_revitMappingManager.GetRvtElements(), null);
        }

        /// <summary>
        /// The tree of the components of these elements (elements mapped to no component are left out).
        /// </summary>
        public void SetElementTree(List<Element> elements)
        {
            Build(elements.Select(RvtWrapperUtils.WapperElement).Where(e => e != null).ToList(), null);
        }

        /// <summary>
        /// The tree of the mapped components with those shown in the active view checked.
        /// </summary>
        public void SetViewTree()
        {
            var document = _revitModelManager.Document;
            Build(_revitMappingManager.GetRvtElements(), document == null ? null : document.ActiveView);
        }

        /// <summary>
        /// The checked components among these elements.
        /// </summary>
        public IList<ModelTreeNode> GetSelectedObjects(IList<IElement> elements)
        {
            return Leaves().Where(n => n.IsChecked == true && Contains(elements, n.Element)).ToList();
        }

        /// <summary>
        /// The components of the given node (a layer, a type or a component), else of the checked
        /// nodes, that are among these elements and in this document.
        /// </summary>
        public List<ModelInstance> LinkByBimModel(Document document, IList<IElement> elements, object param = null)
        {
            var node = param as ModelTreeNode;
            var leaves = node != null ? node.Leaves() : Leaves().Where(n => n.IsChecked == true);
            return leaves.Where(n => Contains(elements, n.Element) && (document == null || InDocument(n.Element, document)))
                .Select(n => n.Instance).ToList();
        }

        /// <summary>
        /// The tree's objects (NeoObject) of the components of this document, for the view tree's Apply.
        /// </summary>
        public List<NeoObject> GetDocumentSelectedModelElements(IDocument document)
        {
            if (document == null)
            {
                return null;
            }
            var rvtDocument = RevitDocument(document);
            return Leaves().Where(n => InDocument(n.Element, rvtDocument)).Select(n => new NeoObject(n, rvtDocument)).ToList();
        }

        /// <summary>
        /// The tree's objects (NeoObject) of the components of these host elements.
        /// </summary>
        public List<object> BimModelSelectedLinkToRvtMaste(List<Element> elements)
        {
            var ids = new HashSet<string>(elements.Where(e => e != null).Select(e => e.UniqueId));
            return Leaves().Where(n => ids.Contains(n.Element.UniqueId))
                .Select(n => (object)new NeoObject(n, RevitDocument(n.Element.Document))).ToList();
        }

        /// <summary>
        /// Drops the components whose document is closed, and the type and layer nodes left empty.
        /// </summary>
        public void RemoveClosed()
        {
            foreach (var layer in _treeItems.ToList())
            {
                foreach (var type in layer.Children.ToList())
                {
                    foreach (var leaf in type.Children.OfType<ModelTreeNode>().Where(n => !n.Element.IsValidObject).ToList())
                    {
                        type.Children.Remove(leaf);
                    }
                    if (type.Children.Count == 0) layer.Children.Remove(type);
                }
                if (layer.Children.Count == 0) _treeItems.Remove(layer);
            }
            OnUpdated();
        }

        private IEnumerable<ModelTreeNode> Leaves()
        {
            return _treeItems.SelectMany(n => n.Leaves());
        }

        /// <summary>
        /// Layer nodes by elevation, type nodes in the order of the component types, components by name.
        /// </summary>
        private void Build(IList<IElement> elements, IView view)
        {
            _treeItems.Clear();
            var components = new List<Tuple<IElement, ModelInstance, IRevitModel>>();
            foreach (var element in elements)
            {
                var model = _revitModelManager.GetRevitModel(element.Document) ?? _revitModelManager.ActiveRevitModel;
                var instance = model == null || model.ModelComponentManager == null ? null : model.ModelComponentManager.GetModelInstance(element);
                if (instance != null)
                {
                    components.Add(Tuple.Create(element, instance, model));
                }
            }
            var byLayer = components.GroupBy(c => LayerOf(c.Item2, c.Item3))
                .OrderBy(g => g.Key == null ? double.MaxValue : g.Key.Level);
            foreach (var layer in byLayer)
            {
                var layerNode = new ModelTreeNode { Name = layer.Key == null ? NoLayerName : layer.Key.Name };
                foreach (var type in layer.GroupBy(c => c.Item2.ComponentType).OrderBy(g => (int)g.Key))
                {
                    var componentClass = _groupManager == null ? null : _groupManager.GetComponent(type.Key);
                    var typeNode = new ModelTreeNode { Name = componentClass != null && !string.IsNullOrEmpty(componentClass.Name) ? componentClass.Name : type.Key.ToString() };
                    layerNode.Children.Add(typeNode);
                    foreach (var component in type.OrderBy(c => NameOf(c.Item2, c.Item1), StringComparer.CurrentCulture))
                    {
                        var leaf = new ModelTreeNode { Name = NameOf(component.Item2, component.Item1), Instance = component.Item2, Element = component.Item1, Data = component.Item2 };
                        typeNode.Children.Add(leaf);
                        // Set once the leaf hangs in the tree: its type and layer nodes follow it.
                        leaf.IsChecked = view == null || !component.Item1.IsHidden(view);
                    }
                }
                _treeItems.Add(layerNode);
                layerNode.PropertyChanged += (sender, e) => OnUpdated();
            }
            OnUpdated();
        }

        private void OnUpdated()
        {
            if (Updated != null)
            {
                Updated();
            }
        }

        private static LayerKey LayerOf(ModelInstance instance, IRevitModel model)
        {
            var layers = model.ProjLayerMgr;
            var layer = layers == null || instance.ComponentDef == null ? null : layers.GetLayer(instance.ComponentDef.LayerId);
            return layer == null ? null : new LayerKey(layer.Name, layer.Level);
        }

        /// <summary>
        /// A component by its define's name (构件名称) and its element's id.
        /// </summary>
        private static string NameOf(ModelInstance instance, IElement element)
        {
            var name = instance.ComponentDef != null && !string.IsNullOrEmpty(instance.ComponentDef.Name) ? instance.ComponentDef.Name : element.Name;
            return string.Format("{0} [{1}]", name, element.Id.IntegerValue);
        }

        private static bool Contains(IList<IElement> elements, IElement element)
        {
            return element != null && elements.Any(e => e.UniqueId == element.UniqueId && e.Document.Equals(element.Document));
        }

        private static bool InDocument(IElement element, Document document)
        {
            return element != null && ReferenceEquals(RevitDocument(element.Document), document);
        }

        private static Document RevitDocument(IDocument document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper == null ? null : wrapper.RvtDocument;
        }

        /// <summary>
        /// A layer's name and elevation, which group and order the layer nodes.
        /// </summary>
        private sealed class LayerKey : IEquatable<LayerKey>
        {
            public LayerKey(string name, double level)
            {
                Name = name;
                Level = level;
            }

            public string Name { get; private set; }

            public double Level { get; private set; }

            public bool Equals(LayerKey other)
            {
                return other != null && other.Name == Name && other.Level.Equals(Level);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as LayerKey);
            }

            public override int GetHashCode()
            {
                return (Name ?? string.Empty).GetHashCode() ^ Level.GetHashCode();
            }
        }
    }
}
