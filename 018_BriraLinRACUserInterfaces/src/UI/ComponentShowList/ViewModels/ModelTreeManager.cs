using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels
{
    /// <summary>
    /// The Manager of <see cref="ModelTreesViewModel"/>.
    /// </summary>
    public class ModelTreeManager
    {
        /// <summary>
        /// One tree per document seen so far, so a document that becomes active again gets its
        /// earlier tree back instead of a new one.
        /// </summary>
        private IList<ModelTreesViewModel> _modelTrees;

        private ModelTreesViewModel _currentModelTree;

        /// <summary>
        /// Gets the current model tree.
        /// </summary>
        public ModelTreesViewModel CurrentModelTree { get { return _currentModelTree; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelTreeManager"/> class.
        /// </summary>
        public ModelTreeManager()
        {
            _modelTrees = new List<ModelTreesViewModel>();
        }

        /// <summary>
        /// Generates a new model tree if there is no current model tree.
        /// </summary>
        /// <param name="doc">The document of the new model tree.</param>
        public void NewModelTreeIfNotExist(Document doc)
        {
            // Documents are matched by equal hash codes, not by reference; a null doc throws here.
            _currentModelTree = _modelTrees.Where(tree => tree.Document.GetHashCode() == doc.GetHashCode()).FirstOrDefault();
            if (_currentModelTree == null)
            {
                // The new tree is added to the list, so the next call with the same document
                // reuses it.
                _currentModelTree = new ModelTreesViewModel(doc);
                _modelTrees.Add(_currentModelTree);
            }
        }

        /// <summary>
        /// Removes the current model tree.
        /// </summary>
        public void RemoveModelTree()
        {
            // Does nothing before the first tree is chosen. The field still points at the removed
            // tree, so CurrentModelTree keeps returning it until the next NewModelTreeIfNotExist
            // call.
            if (_currentModelTree != null) _modelTrees.Remove(_currentModelTree);
        }
    }
}
