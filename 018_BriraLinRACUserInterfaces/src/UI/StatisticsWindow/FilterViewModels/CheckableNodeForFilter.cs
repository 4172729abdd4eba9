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
    }

    /// <summary>
    /// Group node for the filter tree; it adds nothing to the base node.
    /// </summary>
    public class GroupCheckableNode : CheckableNodeForFilter
    {
        public GroupCheckableNode()
        {
        }
    }
}
