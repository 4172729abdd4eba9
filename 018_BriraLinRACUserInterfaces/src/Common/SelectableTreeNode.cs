namespace BriraLin.RAC.UserInterfaces.Common
{
    public class SelectableTreeNode : TreeNode<SelectableTreeNode>
    {
        private bool _isSelected;

        /// <summary>
        /// The component the node stands for in the method manager's component tree.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels.MethodComponent Data { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Depth-first search: returns this node if selected, otherwise the first selected node
        /// found among descendants in child order, or null if none is selected.
        /// </summary>
        public SelectableTreeNode SelectedNode
        {
            get
            {
                if (_isSelected)
                    return this;

                foreach (var child in Children)
                {
                    var node = child.SelectedNode;

                    if (node != null)
                        return node;
                }

                return null;
            }
        }
    }
}
