using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode
{
    /// <summary>
    /// The model pane's node: a layer, a component type of a layer, or a component (a leaf, with its
    /// model instance and Revit element).
    /// </summary>
    public partial class ModelTreeNode
    {
        private bool _isEditable = true;

        /// <summary>
        /// Whether the user may switch the node on or off; nodes are editable unless told otherwise.
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        /// <summary>
        /// The component a leaf stands for; null on layer and type nodes.
        /// </summary>
        public ModelInstance Instance { get; set; }

        /// <summary>
        /// The Revit element of the component a leaf stands for; null on layer and type nodes.
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// The image of the node's check box: checked, unchecked, or partly checked (children differ).
        /// </summary>
        public ImageSource CheckBoxIconSource
        {
            get
            {
                return IsChecked == true ? ModelTreeManager.CheckedIconSource
                    : IsChecked == false ? ModelTreeManager.UncheckedIconSource : ModelTreeManager.CheckboxNullIconSource;
            }
        }

        /// <summary>
        /// The leaves under the node (the node itself when it is a leaf).
        /// </summary>
        public IEnumerable<ModelTreeNode> Leaves()
        {
            if (Instance != null)
            {
                yield return this;
            }
            foreach (var child in Children)
            {
                var node = child as ModelTreeNode;
                if (node == null) continue;
                foreach (var leaf in node.Leaves())
                {
                    yield return leaf;
                }
            }
        }

        /// <summary>
        /// Stores the value and tells the bindings.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            NotifyPropertyChanged(propertyName);
        }
    }
}
