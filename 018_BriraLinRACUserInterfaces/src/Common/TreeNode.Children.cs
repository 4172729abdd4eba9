using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// The other half of a tree node: its children added, moved in and taken out.
    /// </summary>
    public partial class TreeNode<T>
    {
        public void AddChild(T child)
        {
            Children.Add(child);
        }

        public void AddChild(int index, T child)
        {
            Children.Insert(index, child);
        }

        /// <summary>
        /// The nodes become this node's children (taken from where they were).
        /// </summary>
        public void AddChildren(IEnumerable<T> children)
        {
            foreach (var child in children.ToList())
            {
                var parent = child.Parent;
                if (parent != null)
                {
                    parent.Children.Remove(child);
                }
                Children.Add(child);
            }
        }

        public void RemoveChild(T child)
        {
            Children.Remove(child);
        }

        /// <summary>
        /// The node has no children left (each taken out, so their parent is cleared).
        /// </summary>
        public void ClearChildren()
        {
            foreach (var child in Children.ToList())
            {
                Children.Remove(child);
            }
        }
    }
}
