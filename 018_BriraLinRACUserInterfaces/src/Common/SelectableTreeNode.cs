namespace BriraLin.RAC.UserInterfaces.Common
{
    public class SelectableTreeNode : TreeNode<SelectableTreeNode>
    {
        private bool _isSelected;
        private string _name;
        private bool _childrenIsVisible = true;

        /// <summary>
        /// The component the node stands for in the method manager's component tree.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels.MethodComponent Data { get; set; }

        /// <summary>
        /// The node's name in the rule trees; a component node's is its NodeName until one is given.
        /// </summary>
        public string Name
        {
            get
            {
                var component = this as BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models.ComponentTreeNode;
                return _name ?? (component == null ? null : component.NodeName);
            }
            set { _name = value; }
        }

        /// <summary>
        /// Whether the node's children show (the rule trees' first level hides them).
        /// </summary>
        public bool ChildrenIsVisible
        {
            get { return _childrenIsVisible; }
            set { _childrenIsVisible = value; }
        }

        /// <summary>
        /// The deduction tree node a rule tree item stands for.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models.DedTreeNode Node
        {
            get { return this as BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models.DedTreeNode; }
        }

        /// <summary>
        /// The name of the rule the node's components take in the rule trees.
        /// </summary>
        public string RuleName { get; set; }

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
