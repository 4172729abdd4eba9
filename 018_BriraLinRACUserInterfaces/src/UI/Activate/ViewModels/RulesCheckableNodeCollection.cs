/*
 * Wraps a list of checkable tree nodes as an observable collection and, when built, flattens each
 * top-level node and its leaf children into one list. That list is sorted by runtime type into
 * root, area, province and rule buckets, and rule nodes are further split by IsQd into two groups.
 * Every flattened node reports IsChecked changes through OnNodePropertyChanged, which collects the
 * rule nodes under the changed node and raises PropertyChangedInCollection with the new check
 * state. While AllowMultiple is true, checking a rule unchecks the other rules in its group, and
 * IsAllowNext needs at least one checked rule in each group.
 */
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel;
namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    public class RulesCheckableNodeCollection : System.Collections.ObjectModel.ObservableCollection<CheckableTreeNode>
    {
        private IList<CheckableTreeNode> _nodes;
        private IList<RootCheckableNode> _rootNodes;
        private IList<AreaCheckableNode> _areaNodes;
        private IList<ProvinceCheckableNode> _provinceNodes;

        /// <summary>
        /// Rule nodes whose IsQd is exactly true; any other rule node goes to _deNodes.
        /// </summary>
        private IList<RuleCheckableNode> _qdNodes;
        private IList<RuleCheckableNode> _deNodes;

        /// <summary>
        /// Backing delegate for PropertyChangedInCollection; stays null until a handler is added,
        /// so raising it is guarded.
        /// </summary>
        private System.Action<bool, IList<RuleCheckableNode>> _propertyChanged;

        /// <summary>
        /// Read on every check change rather than cached, so a change to UISetting.IsTrailFree
        /// takes effect on the next click.
        /// </summary>
        private bool AllowMultiple
        {
            get { return UISetting.IsTrailFree; }
        }
        public bool IsAllowNext
        {
            get
            {
                // Only true counts: false and the null indeterminate state are ignored. Example:
                // two QD rules checked and no DE rule checked gives 1 ≤ 2 but 0 < 1, so the result
                // is false.
                int qdCheckedCount = _qdNodes.Count(e => e.IsChecked == true);
                int deCheckedCount = _deNodes.Count(e => e.IsChecked == true);
                return qdCheckedCount >= 1 && deCheckedCount >= 1;
            }
        }
        /// <summary>
        /// ToList returns a new list, so changing it leaves the groups alone; the node objects
        /// themselves are shared.
        /// </summary>
        public IList<RuleCheckableNode> GetQds()
        {
            return _qdNodes.ToList();
        }
        public IList<RuleCheckableNode> GetDes()
        {
            return _deNodes.ToList();
        }
        public RulesCheckableNodeCollection(IList<CheckableTreeNode> collection)
            : base(collection)
        {
            _nodes = collection;
            // Only one level is expanded: each given node plus what its GetNodeLeafChildren
            // returns.
            var nodes = LoadLeafChildren(collection);
            _rootNodes = new List<RootCheckableNode>();
            _areaNodes = new List<AreaCheckableNode>();
            _provinceNodes = new List<ProvinceCheckableNode>();

            _qdNodes = new List<RuleCheckableNode>();
            _deNodes = new List<RuleCheckableNode>();
            // Types are tested in this order and only the first match is used, so a node is filed
            // in at most one bucket.
            foreach (var node in nodes)
            {
                var rootNode = node as RootCheckableNode;
                var areaNode = node as AreaCheckableNode;
                var proviceNode = node as ProvinceCheckableNode;
                var ruleNode = node as RuleCheckableNode;
                if (rootNode != null)
                {
                    _rootNodes.Add(rootNode);
                }
                else if (areaNode != null)
                {
                    _areaNodes.Add(areaNode);
                }
                else if (proviceNode != null)
                {
                    _provinceNodes.Add(proviceNode);
                }
                else if (ruleNode != null)
                {
                    if (ruleNode.IsQd == true)
                    {
                        // The group handler is added before OnNodePropertyChanged below, so it is
                        // subscribed first on rule nodes.
                        ruleNode.PropertyChanged += OnQD_PropertyChanged;
                        _qdNodes.Add(ruleNode);
                    }
                    else
                    {
                        ruleNode.PropertyChanged += OnDE_PropertyChanged;
                        _deNodes.Add(ruleNode);
                    }
                }
                // Added for every flattened node, including ones that match none of the types
                // above.
                node.PropertyChanged += OnNodePropertyChanged;
            }
        }

        private void OnNodePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UIPropertyNameUtil.PropertyName.IsChecked)
            {
                var node = sender as CheckableTreeNode;
                // A null IsChecked (partly checked parent) raises nothing, because the event
                // passes a plain bool.
                if (node != null && node.IsChecked != null)
                {
                    var selectedNodes = ToSelectNodes(node);
                    if (_propertyChanged != null)
                    {
                        _propertyChanged(node.IsChecked.Value, selectedNodes);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the node itself if it is a rule, plus any rule nodes among its leaf children.
        /// Example: an area node with three rule leaves yields those three rules.
        /// </summary>
        private IList<RuleCheckableNode> ToSelectNodes(CheckableTreeNode node)
        {
            var selectedNodes = new List<RuleCheckableNode>();
            var leafNode = node as RuleCheckableNode;
            if (leafNode != null)
            {
                selectedNodes.Add(leafNode);
            }
            var children = node.GetNodeLeafChildren();
            foreach (var child in children)
            {
                var leafChild = child as RuleCheckableNode;
                if (leafChild != null)
                {
                    selectedNodes.Add(leafChild);
                }
            }
            return selectedNodes;
        }
        private void OnQD_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UIPropertyNameUtil.PropertyName.IsChecked && AllowMultiple)
            {
                OnRuleCheckChanged(_qdNodes, sender);
            }
        }
        private void OnDE_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UIPropertyNameUtil.PropertyName.IsChecked && AllowMultiple)
            {
                OnRuleCheckChanged(_deNodes, sender);
            }
        }
        /// <summary>
        /// Only a change to checked acts: every other rule in the same group is set to false, and
        /// unchecking does nothing. If those nodes raise PropertyChanged for the change, the
        /// re-entrant call sees false and stops.
        /// </summary>
        private void OnRuleCheckChanged(IList<RuleCheckableNode> ruleNodes, object sender)
        {
            var node = sender as CheckableTreeNode;
            if (node != null && node.IsChecked != null)
            {
                if (node.IsChecked == true)
                {
                    foreach (var item in ruleNodes)
                    {
                        if (node != item)
                        {
                            item.IsChecked = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Custom accessors store handlers in _propertyChanged, which OnNodePropertyChanged
        /// invokes.
        /// </summary>
        public event System.Action<bool, IList<RuleCheckableNode>> PropertyChangedInCollection
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private IList<CheckableTreeNode> LoadLeafChildren(IList<CheckableTreeNode> nodes)
        {
            var leafs = new List<CheckableTreeNode>();
            foreach (var node in nodes)
            {
                leafs.Add(node);
                leafs.AddRange(node.GetNodeLeafChildren());
            }
            return leafs;
        }
    }
}
