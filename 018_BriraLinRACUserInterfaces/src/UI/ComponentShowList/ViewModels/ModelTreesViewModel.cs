using System.Collections.Generic;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.ModelTree;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels
{
    /// <summary>
    /// A model level view model.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ModelTreesViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// Represents the eight kinds of displaying style of the tree.
        /// </summary>
        private readonly IDictionary<ModelTreeStyle, ModelTreeBase> _dicModelTree;

        /// <summary>
        /// Set only in the constructor, so each instance stays tied to one document for its
        /// lifetime.
        /// </summary>
        private Document _document;

        /// <summary>
        /// Stored only; no tree logic in this class reads it.
        /// </summary>
        private View _currentView;

        /// <summary>
        /// Gets the document of the Document Tree.
        /// </summary>
        public Document Document { get { return _document; } private set { _document = value; } }

        /// <summary>
        /// Gets or sets the current view.
        /// </summary>
        public View ActiveView
        {
            get { return _currentView; }
            // Sets the field directly and raises no property change notification.
            set { _currentView = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelTreesViewModel"/> class.
        /// </summary>
        public ModelTreesViewModel(Document doc)
        {
            // Set before the trees are built, so the view model each tree receives already holds
            // its document.
            this.Document = doc;
            //the dic that stores the different kinds of model tree
            _dicModelTree = new Dictionary<ModelTreeStyle, ModelTreeBase>()
            {
                {ModelTreeStyle.Categories, new ModelTreeCategory(this)},
                {ModelTreeStyle.FamilyAndType, new ModelTreeFamilyAndType(this)},
                {ModelTreeStyle.Group, new ModelTreeGroup(this)},
                {ModelTreeStyle.Levels, new ModelTreeLevel(this)},
                {ModelTreeStyle.RevitLinkedModel, new ModelTreeLinkedModel(this)},
                {ModelTreeStyle.Types, new ModelTreeType(this)},
                {ModelTreeStyle.Assembly, new ModelTreeAssembly(this)},
                {ModelTreeStyle.Room, new ModelTreeRoom(this)},
            };
        }

        /// <summary>
        /// Upon the completion of revit transaction, refresh the panel.
        /// </summary>
        /// <param name="bLink">Is source linked model or not.</param>
        public void RevitTransCompleted(bool bLink)
        {
        }

        /// <summary>
        /// When the property of the project model changed, set the Document list can not be dragged.
        /// </summary>
        public void ModelPropertyChanged()
        {
        }

        /// <summary>
        /// Update the model tree when the document has been dirtied.
        /// </summary>
        /// <param name="info"><see cref="ElementChangedInfo"/>.</param>
        public void DocumentChanged(ElementChangedInfo info)
        {
        }

        /// <summary>
        /// Update the specified model tree if it is exists.
        /// </summary>
        /// <param name="styleModelTree">The specified model tree's style.</param>
        public void UpdateModelTree(ModelTreeStyle styleModelTree)
        {
        }

        /// <summary>
        /// Initialize the specified model tree if it is exists.
        /// </summary>
        /// <param name="styleModelTree">The specified model tree's style.</param>
        public void InitModelTree(ModelTreeStyle styleModelTree)
        {
        }

        /// <summary>
        /// Gets the model tree node elements.
        /// </summary>
        /// <param name="style">The model tree style.</param>
        /// <param name="node">The source node which created in specified style of model tree.</param>
        /// <returns>The elements of the node.</returns>
        public OperateCollection GetModelTreeNodeElements(ModelTreeStyle style, TreeNode.ModelTreeNode node)
        {
            // The dictionary holds a tree for each of the eight styles, and an enum value outside
            // those eight throws KeyNotFoundException. The node should come from the tree of the
            // same style.
            return this._dicModelTree[style].GetSpecificNodeElements(node);
        }

        /// <summary>
        /// Gets the tree items.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <returns>The tree items.</returns>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<TreeNode.ModelTreeNode> GetTreeItems(ModelTreeStyle style)
        {
            // This cast throws InvalidCastException unless RootNodes really is a
            // ReadOnlyObservableCollection. That read-only wrapper stops callers from adding or
            // removing roots but still passes on change notifications from the collection it
            // wraps.
            return (System.Collections.ObjectModel.ReadOnlyObservableCollection<TreeNode.ModelTreeNode>)this._dicModelTree[style].RootNodes;
        }
    }
}
