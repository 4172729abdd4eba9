using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 必须是是公共类才能数据绑定
    /// </summary>
    public class CheckableNodeForFilter : NotificationObject
    {
        private bool isChecked;
        /// <summary>
        /// 复选框是否选中
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // Raises a change only when the value actually differs, so setting the same value
                // does not re-run overrides of RaiseIsChecked.
                if (value != this.isChecked)
                {
                    this.isChecked = value;
                    RaiseIsChecked();
                }
            }
        }
        /// <summary>
        /// 设置复选框选中，支持重写
        /// </summary>
        protected virtual void RaiseIsChecked()
        {
            RaisePropertyChanged("IsChecked");
        }

        private string name;
        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // String comparison by value; assigning an equal name raises no notification.
                if (value != this.name)
                {
                    this.name = value;
                    RaisePropertyChanged("Name");
                }

            }
        }

        private bool isActive = true;
        /// <summary>
        /// The node may be ticked (false greys it out).
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; RaisePropertyChanged("IsActive"); }
        }
    }

    /// <summary>
    /// Group node for the filter tree: a group-by property with its values under it.
    /// </summary>
    public class GroupCheckableNode : CheckableNodeForFilter
    {
        public GroupCheckableNode()
        {
            Children = new ObservableCollection<GroupCheckableNode>();
        }

        public ObservableCollection<GroupCheckableNode> Children { get; private set; }

        /// <summary>The value the node shows (its name).</summary>
        public string Header
        {
            get { return Name; }
        }

        /// <summary>The node or a node under it is ticked.</summary>
        public bool NodeIsChecked
        {
            get { return IsChecked || Children.Any(c => c.NodeIsChecked); }
        }

        /// <summary>Takes the filter's group-by properties as this (root) node's children.</summary>
        public void InitTreeNode(IStatisticsFilter statisticsFilter)
        {
            Children = statisticsFilter.GetFilterGroups() ?? new ObservableCollection<GroupCheckableNode>();
        }

        /// <summary>Makes every node under this one tickable or not.</summary>
        public void SetNodesActive(bool isActive)
        {
            foreach (var child in Children)
            {
                child.IsActive = isActive;
                child.SetNodesActive(isActive);
            }
        }
    }
}
