using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Modeling.Core.ModelingComponent.Creators;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// The node's toolbar, shown or not.
    /// </summary>
    public class NodeToolbar
    {
        public Visibility ToolbarVisibility { get; set; }
    }

    /// <summary>
    /// The other half of a tree node as the decoration trees use it: the thing it stands for (a
    /// decoration define, a room, a decoration component), how it is shown and offered, and what
    /// its subtree holds.
    /// </summary>
    public partial class TreeNodeViewModel
    {
        private static readonly ConditionalWeakTable<object, TreeNodeViewModel> nodes = new ConditionalWeakTable<object, TreeNodeViewModel>();
        private object data;
        private readonly NodeToolbar toolbar = new NodeToolbar();

        /// <summary>
        /// The thing the node stands for (the node of a thing is found by NodeOf).
        /// </summary>
        public new object Data
        {
            get { return data; }
            set
            {
                if (data != null) nodes.Remove(data);
                data = value;
                if (value != null)
                {
                    nodes.Remove(value);
                    nodes.Add(value, this);
                }
            }
        }

        /// <summary>
        /// The node of a thing (null when no node stands for it).
        /// </summary>
        public static TreeNodeViewModel NodeOf(object thing)
        {
            TreeNodeViewModel node;
            return thing != null && nodes.TryGetValue(thing, out node) ? node : null;
        }

        /// <summary>
        /// Whether the node stands for a define, and whether it can be ticked.
        /// </summary>
        public bool IsDefineState { get; set; }

        public bool IsCanChecked { get; set; }

        public NodeToolbar Toolbar
        {
            get { return toolbar; }
        }

        public ContextMenu ContextMenu { get; set; }

        /// <summary>
        /// Whether the node is opened when its tree is shown again.
        /// </summary>
        public bool IsNeedToExplorered { get; set; }

        /// <summary>
        /// Takes out the child that stands for the component.
        /// </summary>
        public void RemoveChild(ZhuangShiComponent component)
        {
            var child = Children.OfType<TreeNodeViewModel>().FirstOrDefault(c => c.Data == component);
            if (child != null) Children.Remove(child);
        }

        /// <summary>
        /// The things of a kind the node's children stand for; with Recursion those of its whole
        /// subtree.
        /// </summary>
        public IEnumerable<T> GetComponents<T>(TreeMatch match)
        {
            return Things(match).OfType<T>();
        }

        public IEnumerable<T> GetDefines<T>(TreeMatch match)
        {
            return Things(match).OfType<T>();
        }

        private IEnumerable<object> Things(TreeMatch match)
        {
            var result = new List<object>();
            if (Data != null) result.Add(Data);
            foreach (var child in Children.OfType<TreeNodeViewModel>())
            {
                if (match == TreeMatch.Recursion)
                    result.AddRange(child.Things(match));
                else if (child.Data != null)
                    result.Add(child.Data);
            }
            return result;
        }
    }
}
