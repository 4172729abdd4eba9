/*
 * Holds the selection, expansion and child-list state of a tree node. Its properties read and
 * write their backing fields directly and raise no change notification.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models
{
    public partial class SecondTreeNodeParts
    {
        /// <summary>
        /// 是否存在搜索项
        /// </summary>
        private bool _isSelected = false;
        /// <summary>
        /// 是否可以折叠
        /// </summary>
        private bool _isExpanded = false;
        /// <summary>
        /// Starts as null, so a list has to be assigned to Children before any child can be added
        /// through it.
        /// </summary>
        private List<TreeNodeViewModel> _children = null;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; }
        }

        /// <summary>
        /// 子节点集合
        /// </summary>
        public List<TreeNodeViewModel> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
