/*
 * Models one component category in the filter tree, holding four child lists: filter, family, type
 * and instance nodes. SetNodesActive sets the IsActive flag of every node in those lists, and
 * IsFilterEmpty is true only when neither the category nor any of those nodes is ticked.
 */
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 构件分类显示用节点
    /// </summary>
    public class ComponentBhCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Component-category filter node, with the filters, families, types and instances of the
        /// category under it.
        /// </summary>
        public ComponentBhCheckableTreeNode()
        {
            // All four lists are created here and have private setters, so callers can fill them
            // but not replace them.
            FilterNodes = new ObservableCollection<CheckableNodeForFilter>();
            FamilyNodes = new ObservableCollection<CheckableNodeForFilter>();
            TypeNodes = new ObservableCollection<ComponentNameCheckableTreeNode>();
            InstanceNodes = new ObservableCollection<CheckableNodeForFilter>();
        }

        private bool isActive = true;
        /// <summary>The node may be ticked.</summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; NotifyPropertyChanged(() => IsActive); }
        }

        public ObservableCollection<CheckableNodeForFilter> FilterNodes { get; private set; }

        public ObservableCollection<CheckableNodeForFilter> FamilyNodes { get; private set; }

        public ObservableCollection<ComponentNameCheckableTreeNode> TypeNodes { get; private set; }

        public ObservableCollection<CheckableNodeForFilter> InstanceNodes { get; private set; }

        /// <summary>Makes every node under the category tickable or not.</summary>
        public void SetNodesActive(bool isActive)
        {
            // Filter, family and instance nodes share one type and are handled in a single pass,
            // while type nodes are another class and need their own loop. The category's own
            // IsActive is left to the caller.
            foreach (var node in FilterNodes.Concat(FamilyNodes).Concat(InstanceNodes))
            {
                node.IsActive = isActive;
            }
            foreach (var node in TypeNodes)
            {
                node.IsActive = isActive;
            }
        }

        /// <summary>Nothing in the category is ticked.</summary>
        public bool IsFilterEmpty()
        {
            // Any IsChecked other than true counts as unticked. With all lists empty and the
            // category unticked, Any gives false and All gives true, so the result is true.
            return IsChecked != true && !FilterNodes.Concat(FamilyNodes).Concat(InstanceNodes).Any(n => n.IsChecked)
                   && TypeNodes.All(n => n.IsChecked != true);
        }
    }
}
