using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ChoiceSetManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ChoiceSet;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas
{
    /// <summary>
    /// A folder or choice set of the pane's tree, kept in the project's choice set data (选择集).
    /// </summary>
    public partial class ChoiceSetTreeViewModelData
    {
        /// <summary>
        /// The folder separating the names of a node's full path.
        /// </summary>
        public const string PathSeparator = "\\";

        public bool AddNewSetButtonIsEnable { get; set; }

        public bool RenameButtonIsEnabled { get; set; }

        public bool DeleteButtonIsEnabled { get; set; }

        public bool AddAnnotationButtonIsEnabled { get; set; }

        /// <summary>
        /// The node's children (folders and sets).
        /// </summary>
        public ObservableCollection<SelectableTreeNode> Items { get; set; }

        /// <summary>
        /// The folder the node is in; null for a root.
        /// </summary>
        public new ChoiceSetTreeViewModelData Parent { get; set; }

        /// <summary>
        /// The tree's roots.
        /// </summary>
        public ObservableCollection<ChoiceSetTreeViewModelData> ChoiceSetTreeViewModelDatas { get; set; }

        public ChoiceSetPaneViewModelContext ChoiceSetPaneViewModelContext { get; set; }

        /// <summary>
        /// The categories a filter set keeps components of.
        /// </summary>
        public IList<string> Categories { get; set; }

        // Held untyped: the tree's data is read where WPF is not loaded (the image only by the view).
        private object _renameImage;

        public ImageSource RenameImage
        {
            get { return (ImageSource)_renameImage; }
            set { _renameImage = value; }
        }

        /// <summary>
        /// The components of the set when it was last shown.
        /// </summary>
        public IList<string> PreviousComponentIds { get; set; }

        /// <summary>
        /// The set's components that changed since it was last shown.
        /// </summary>
        public ObservableCollection<ElementItem> ExecutionChangeElementItems { get; } = new ObservableCollection<ElementItem>();

        /// <summary>
        /// Whether the set's components differ from those it had when last shown.
        /// </summary>
        public bool IsHasChangeComponents
        {
            get
            {
                return PreviousComponentIds != null && SelectedModelInstanceIds != null
                    && !new HashSet<string>(PreviousComponentIds).SetEquals(SelectedModelInstanceIds);
            }
        }

        /// <summary>
        /// The child joins the project's choice sets (under this node).
        /// </summary>
        public void AddToRevit(ChoiceSetTreeViewModelData data)
        {
            var manager = DataManager();
            if (manager == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(UniuqeId))
            {
                UniuqeId = Guid.NewGuid().ToString();
            }
            if (string.IsNullOrEmpty(data.UniuqeId))
            {
                data.UniuqeId = Guid.NewGuid().ToString();
            }
            data.FullPath = (FullPath ?? Name) + PathSeparator + data.Name;
            // A set made empty holds the components selected in Revit.
            if (!data.IsFolder && (data.SelectedModelInstanceIds == null || data.SelectedModelInstanceIds.Count == 0))
            {
                data.SelectedModelInstanceIds = SelectedComponentIds();
            }
            Write(manager.CreateChoiceSetData(), data, UniuqeId);
        }

        /// <summary>
        /// A root folder or set joins the project's choice sets.
        /// </summary>
        public static void AddRoot(ChoiceSetTreeViewModelData data)
        {
            var manager = DataManager();
            if (manager == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(data.UniuqeId))
            {
                data.UniuqeId = Guid.NewGuid().ToString();
            }
            data.FullPath = data.Name;
            Write(manager.CreateChoiceSetData(), data, null);
        }

        /// <summary>
        /// The node and what it holds leave the project's choice sets.
        /// </summary>
        public void DeleteNodeFromRevitModel(UIControlledApplication application)
        {
            var manager = DataManager();
            if (manager == null)
            {
                return;
            }
            var ids = new HashSet<string>(Nodes(this).Select(n => n.UniuqeId).Where(id => id != null));
            foreach (var data in manager.ChoiceSetDatas.Where(d => ids.Contains(d.UniqueId)).ToList())
            {
                manager.ChoiceSetDatas.Remove(data);
            }
        }

        /// <summary>
        /// The project's choice sets take the node's (and its children's) names, paths and components.
        /// </summary>
        public void UpdateChoiceSetTreeViewModelData()
        {
            var manager = DataManager();
            if (manager == null)
            {
                return;
            }
            foreach (var node in Nodes(this))
            {
                node.FullPath = node.Parent == null ? node.Name : (node.Parent.FullPath ?? node.Parent.Name) + PathSeparator + node.Name;
                var data = manager.ChoiceSetDatas.FirstOrDefault(d => d.UniqueId == node.UniuqeId);
                if (data != null)
                {
                    Write(data, node, data.FatherId);
                }
            }
        }

        /// <summary>
        /// The project's choice sets as the pane's tree: folders and sets under the folders they name as
        /// their father (those whose father is gone are roots).
        /// </summary>
        public static ObservableCollection<ChoiceSetTreeViewModelData> Load(IChoiceSetDataManager manager)
        {
            var roots = new ObservableCollection<ChoiceSetTreeViewModelData>();
            if (manager == null)
            {
                return roots;
            }
            var nodes = manager.ChoiceSetDatas.ToDictionary(d => d, d => new ChoiceSetTreeViewModelData
            {
                Name = d.Name,
                Annotation = d.Annotation,
                IsFolder = d.IsFolder,
                IsRootLevelNode = d.IsRootLevelNode,
                IsExpanded = d.IsExpanded,
                UniuqeId = d.UniqueId,
                FullPath = d.FullPath,
                SelectedModelInstanceIds = d.AttachedElementIds ?? new List<string>(),
                AddNewSetButtonIsEnable = d.IsFolder,
                RenameButtonIsEnabled = true,
                DeleteButtonIsEnabled = true,
                AddAnnotationButtonIsEnabled = !d.IsFolder,
                Items = new ObservableCollection<SelectableTreeNode>(),
                ChoiceSetTreeViewModelDatas = roots
            });
            foreach (var pair in nodes)
            {
                var father = nodes.Values.FirstOrDefault(n => n.UniuqeId == pair.Key.FatherId && n != pair.Value);
                if (father == null)
                {
                    roots.Add(pair.Value);
                }
                else
                {
                    pair.Value.Parent = father;
                    father.Items.Add(pair.Value);
                }
            }
            return roots;
        }

        private static void Write(ChoiceSetData data, ChoiceSetTreeViewModelData node, string fatherId)
        {
            data.UniqueId = node.UniuqeId;
            data.Name = node.Name;
            data.FullPath = node.FullPath;
            data.FatherId = fatherId;
            data.Annotation = node.Annotation;
            data.IsFolder = node.IsFolder;
            data.IsExpanded = node.IsExpanded;
            data.IsRootLevelNode = node.IsRootLevelNode;
            data.AttachedElementIds = (node.SelectedModelInstanceIds ?? new List<string>()).ToList();
        }

        private static IEnumerable<ChoiceSetTreeViewModelData> Nodes(ChoiceSetTreeViewModelData node)
        {
            yield return node;
            foreach (var child in (node.Items ?? new ObservableCollection<SelectableTreeNode>()).OfType<ChoiceSetTreeViewModelData>())
            {
                foreach (var descendant in Nodes(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The unique ids of the elements selected in the active project document that are components.
        /// </summary>
        private static IList<string> SelectedComponentIds()
        {
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            var document = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            if (document == null || model.ModelComponentManager == null)
            {
                return new List<string>();
            }
            return new UIDocument(document.RvtDocument).Selection.GetElementIds()
                .Select(id => document.RvtDocument.GetElement(id)).Where(e => e != null)
                .Where(e => model.ModelComponentManager.GetModelInstance(document.GetElement(e.UniqueId)) != null)
                .Select(e => e.UniqueId).ToList();
        }

        /// <summary>
        /// The choice sets of the active project model; null when there is none.
        /// </summary>
        private static IChoiceSetDataManager DataManager()
        {
            var container = MefContainer.Container;
            var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            return model == null ? null : model.ChoiceSetDataManager;
        }
    }
}
