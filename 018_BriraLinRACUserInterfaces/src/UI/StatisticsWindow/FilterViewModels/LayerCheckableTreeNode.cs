using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 楼层显示用节点
    /// </summary>
    public class LayerCheckableTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// Floor filter node; its children are its component-category nodes.
        /// </summary>
        public LayerCheckableTreeNode()
        {
        }

        private bool isActive = true;
        /// <summary>The node may be ticked.</summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; NotifyPropertyChanged(() => IsActive); }
        }

        /// <summary>The floor's component-category nodes.</summary>
        public IEnumerable<ComponentBhCheckableTreeNode> CategoryNodes
        {
            get { return Children.OfType<ComponentBhCheckableTreeNode>(); }
        }

        /// <summary>Makes every node under the floor tickable or not.</summary>
        public void SetNodesActive(bool isActive)
        {
            foreach (var category in CategoryNodes)
            {
                category.IsActive = isActive;
                category.SetNodesActive(isActive);
            }
        }

        /// <summary>Leaves tickable only the categories named in datas.</summary>
        public void FilterCategories(List<string> datas)
        {
            foreach (var category in CategoryNodes)
            {
                category.IsActive = datas.Contains(category.Name);
            }
        }

        /// <summary>Makes the categories not ticked untickable.</summary>
        public void FilterCheckedFalseNodes()
        {
            foreach (var category in CategoryNodes.Where(c => c.IsChecked == false))
            {
                category.IsActive = false;
                category.SetNodesActive(false);
            }
        }

        /// <summary>Nothing on the floor is ticked.</summary>
        public bool IsFilterEmpty()
        {
            return IsChecked != true && CategoryNodes.All(c => c.IsFilterEmpty());
        }
    }
}
