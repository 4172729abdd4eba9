/*
 * Holds an observable list of selectable online entries, reports whether any entry is checked, and
 * returns the checked ones. Node_PropertyChanged, once attached to a node's PropertyChanged event,
 * turns IsChecked changes into the parameterless PropertiesInCollectionChangedEvent signal, after
 * which IsAllowNextable can be read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 在线客户用户名和序列号的集合，用于选择上机类型页面
    /// </summary>
    public class OnlineCheckableNodes : ObservableCollection<OnlineNodeViewModel>
    {
        /// <summary>
        /// 集合内部对象的PropertyChanged事件。
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数对象</param>
        private void Node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored, and when the event has no subscribers the
            // change is dropped.
            if (e.PropertyName == "IsChecked")
            {
                if (PropertiesInCollectionChangedEvent != null)
                    PropertiesInCollectionChangedEvent();
            }
        }
        /// <summary>
        /// 获取当前用户是否选择至少一种上机类型。
        /// </summary>
        public bool IsAllowNextable
        {
            get
            {
                // True when at least one node has IsChecked set; an empty collection gives false.
                List<OnlineNodeViewModel> checkedNodes = (from node in this where node.IsChecked == true select node).ToList();
                return checkedNodes.Count >= 1;
            }
        }

        /// <summary>
        /// 获取已经选中的上机类型
        /// </summary>
        /// <returns></returns>
        public IList<OnlineNodeViewModel> GetCheckedOnlineNodes()
        {
            // A new list is built and stored on every call. It is a snapshot, so a list already
            // returned does not reflect later check changes.
            checkedOnlineNodes = (from node in this where node.IsChecked == true select node).ToList();
            return checkedOnlineNodes;
        }
        private IList<OnlineNodeViewModel> checkedOnlineNodes;


        /// <summary>
        /// 定义当子对象属性发生变化时触发的事件。
        /// </summary>
        public event Action PropertiesInCollectionChangedEvent;
    }
}
