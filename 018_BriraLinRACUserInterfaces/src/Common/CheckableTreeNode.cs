/*
 * A tree node with a three-state check whose value spreads both ways: a true or false value is
 * pushed to every descendant, and each change recomputes the parent from its siblings. Children
 * are kept sorted by name, and checked leaves can be collected.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Represents a checkable tree node.
    /// </summary>
    public class CheckableTreeNode : TreeNode<CheckableTreeNode>
    {
        public string Name { get; set; }

        /// <summary>
        /// The children, under the name some trees read them by.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<CheckableTreeNode> SubNodes
        {
            get { return Children; }
        }

        public object Data { get; set; }

        private bool? _isChecked;

        public bool? IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // This guard ends the recursion, because nodes already holding the value stop the
                // chain up or down.
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                NotifyPropertyChanged(() => IsChecked);
                SetParentState();
                // Null is never pushed down. As children update one by one, each recomputes this
                // node, so it can pass through null: setting true over children false,false makes
                // it null after the first child and true after the second.
                if (value.HasValue)
                {
                    SetChildState(value.Value);
                }
            }
        }

        private void SetChildState(bool isChecked)
        {
            foreach (CheckableTreeNode node in Children)
            {
                node.IsChecked = isChecked;
            }
        }

        private void SetParentState()
        {
            if (Parent != null)
            {
                // The parent gets true or false only if all its children agree; with children
                // true,true,false the loop breaks at the third and the parent becomes null.
                bool? isParentChecked = null;
                bool isFirst = true;

                foreach (CheckableTreeNode node in Parent.Children)
                {
                    if (isFirst)
                    {
                        isParentChecked = node.IsChecked;
                        isFirst = false;
                    }
                    else if (isParentChecked != node.IsChecked)
                    {
                        isParentChecked = null;
                        break;
                    }
                }
                ((CheckableTreeNode)Parent).IsChecked = isParentChecked;
            }
        }

        protected override void OnAddChild(IList<CheckableTreeNode> list)
        {
            base.OnAddChild(list);
            // After the base adds the child, the list is sorted by Name ignoring case;
            // string.Compare places a null Name first.
            list.Sort(delegate(CheckableTreeNode left, CheckableTreeNode right)
                      {
                          return string.Compare(left.Name, right.Name, true);
                      });
        }

        public IList<CheckableTreeNode> GetNodeLeafChildren()
        {
            var result = new List<CheckableTreeNode>();
            Walk(result, this);
            return result;
        }

        private void Walk(IList<CheckableTreeNode> dataNodes, TreeNode<CheckableTreeNode> parentNode)
        {
            foreach (CheckableTreeNode node in parentNode.Children)
            {
                // Only nodes that are fully checked are followed, so a mixed branch is skipped
                // whole and its checked leaves are not returned; the start node is never added.
                if (node.IsChecked == true)
                {
                    if (node.HasChild)
                    {
                        Walk(dataNodes, node);
                    }
                    else
                    {
                        dataNodes.Add(node);
                    }
                }
            }
        }
    }
}
