/*
 * Base tree node that adds a category id and an enabled flag that spreads down the subtree.
 */
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode

{
    public partial class ModelTreeNode : CheckableTreeNode
    {
        #region Private Fields

        private bool _isEnable;

        private int _elementId;

        #endregion Private Fields

        #region Constructors

        public ModelTreeNode()
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// 当前树节点的对应的图标路径
        /// </summary>
        public string IconSource { get; }

        /// <summary>
        /// 节点是否启用
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                
                // An unchanged value is ignored. When IsEditable is false, the new value is
                // dropped and the children are left untouched.
                if (value == _isEnable)
                {
                    return;
                }
                if (IsEditable)
                {
                    SetProperty(ref _isEnable, value);
                    // Each ModelTreeNode child gets the same value through its own setter, so the
                    // change goes down the subtree but stops below any node that is not editable.
                    foreach (var item in this.Children.OfType<ModelTreeNode>())
                    {
                        item.IsEnable = value;
                    }
                }
            }
        }

        /// <summary>
        /// 元素类别ID
        /// </summary>
        public int CategoryId
        {
            get { return _elementId; }
            set { _elementId = value; }
        }

        #endregion Public Properties
    }
}
