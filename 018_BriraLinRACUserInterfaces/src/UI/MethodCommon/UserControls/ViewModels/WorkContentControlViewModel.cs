using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    ///     工作内容控件绑定模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WorkContentControlViewModel : NotificationObject
    {
        private List<string> _workContentItems = new List<string>();
        private string _workContent;
        /// <summary>
        ///     工作内容绑定项集合
        /// </summary>
        public List<string> WorkContentItems
        {
            get { return _workContentItems; }
            set
            {
                _workContentItems = value;
                RaisePropertyChanged("WorkContentItems");
            }
        }

        /// <summary>
        ///     工作内容绑定字符
        /// </summary>
        public string WorkContent
        {
            get { return _workContent; }
            set
            {
                _workContent = value;
                RaisePropertyChanged("WorkContent");
            }
        }

        /// <summary>
        ///     当清单选择项发生改变的时候
        /// </summary>
        public void WorkContentChangedHandle(QdItemViewModel qdItem)
        {
            // The old content is cleared first, so a blank selection leaves the panel empty
            // instead of showing the previous item.
            WorkContent = string.Empty;
            // A new empty list is assigned through the setter, so the shown lines are cleared.
            WorkContentItems = new List<string>();

            // qdItem must not be null, since it is dereferenced before any check.
            if (string.IsNullOrWhiteSpace(qdItem.WorkContent)) return;
            // Work content uses '#' between lines, e.g. "A#B##C" gives three lines. Blank pieces
            // are dropped.
            var items = qdItem.WorkContent.Split('#').Where(str => !string.IsNullOrWhiteSpace(str));

            // A new list instance is assigned through the setter, which raises the notification.
            WorkContentItems = items.ToList();
        }

    }
}
