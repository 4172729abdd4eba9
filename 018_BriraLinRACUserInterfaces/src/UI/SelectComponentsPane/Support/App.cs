using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using ComponentManagerAPI;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane
{
    /// <summary>
    /// What the component selection pane (进度构件选择) works on: the document it reads, the project's
    /// components, its tree, and the elements Revit added.
    /// </summary>
    public static class App
    {
        private static Document _document;
        private static readonly RevitSelManager _revitSelManager = new RevitSelManager();
        private static readonly ComponentTreeVM _componentTreeVM = new ComponentTreeVM();

        /// <summary>
        /// The document the pane reads; until the pane sets one, the project model's active document.
        /// </summary>
        public static Document Document
        {
            get
            {
                if (_document != null && _document.IsValidObject)
                {
                    return _document;
                }
                var manager = RevitModelManager;
                var document = manager == null ? null : manager.Document as BriraLin.RvtWrapper.DB.Document;
                return document == null ? null : document.RvtDocument;
            }
            set { _document = value; }
        }

        /// <summary>
        /// The project's components, by type and model file.
        /// </summary>
        public static ComponentMgr ComponentMgr
        {
            get { return new ComponentMgr(RevitModelManager, Service<IComponentGroupManager>()); }
        }

        public static ComponentTreeVM ComponentTreeVM
        {
            get { return _componentTreeVM; }
        }

        public static RevitSelManager RevitSelManager
        {
            get { return _revitSelManager; }
        }

        /// <summary>
        /// The icon of a component's node: the model icon (component types carry no icons of their own here).
        /// </summary>
        public static string IconPathOf(BriraLin.RAC.Core.DB.Component.Instances.ModelInstance instance)
        {
            return "pack://siteoforigin:,,,/Icons/ModelIcons/default.png";
        }

        /// <summary>
        /// The elevation of the level of a component's element; 0 when it has none.
        /// </summary>
        public static double LevelOf(BriraLin.RAC.Core.DB.Component.Instances.ModelInstance instance)
        {
            var element = instance.Instance;
            var level = element == null || element.LevelId == null || element.Document == null ? null : element.Document.GetElement(element.LevelId) as BriraLin.RvtWrapper.Core.DB.ILevel;
            return level == null ? 0 : level.Elevation;
        }

        private static IRevitModelManager RevitModelManager
        {
            get { return Service<IRevitModelManager>(); }
        }

        private static T Service<T>() where T : class
        {
            var container = MefContainer.Container;
            return container == null ? null : container.GetExportedValueOrDefault<T>();
        }
    }

    /// <summary>
    /// The pane's tree.
    /// </summary>
    public class ComponentTreeVM
    {
        private IEnumerable<CheckableTreeNode> _treeNodeCollection = new List<CheckableTreeNode>();

        public IEnumerable<CheckableTreeNode> TreeNodeCollection
        {
            get { return _treeNodeCollection; }
            set { _treeNodeCollection = value ?? new List<CheckableTreeNode>(); }
        }
    }

    /// <summary>
    /// The elements Revit added by the last committed change, and those of them the pane took in
    /// (bound to components).
    /// </summary>
    public class RevitSelManager
    {
        private readonly List<Element> _revitAddedElements = new List<Element>();
        private readonly List<Element> _tempRevitAddedElements = new List<Element>();

        public List<Element> RevitAddedElements
        {
            get { return _revitAddedElements; }
        }

        public List<Element> TempRevitAddedElements
        {
            get { return _tempRevitAddedElements; }
        }

        /// <summary>
        /// The group of elements last selected through the pane; null when none.
        /// </summary>
        public object RevitElementGroup { get; set; }

        /// <summary>
        /// Takes in the elements a committed change added.
        /// </summary>
        public void Record(Autodesk.Revit.DB.Events.DocumentChangedEventArgs args)
        {
            if (args.Operation != Autodesk.Revit.DB.Events.UndoOperation.TransactionCommitted)
            {
                return;
            }
            var document = args.GetDocument();
            _revitAddedElements.Clear();
            _revitAddedElements.AddRange(args.GetAddedElementIds().Select(document.GetElement).Where(e => e != null));
        }
    }
}
