/*
 * Data node for one entry of the choice-set tree, built on SelectableTreeNode. It holds a name,
 * annotation, path, id and flags, plus the model instance ids chosen for the set. The constructor
 * makes the id list non-null, and the icon is the same folder image for every node.
 */
using System.Collections.Generic;
using System;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas
{
    /// <summary>
    /// 选择集树在视图模型底层的数据
    /// </summary>
    public partial class ChoiceSetTreeViewModelData : SelectableTreeNode
    {
        public ChoiceSetTreeViewModelData()
        {
            // Starts with an empty list so callers can add ids without a null check; the setter
            // can still replace it with null.
            SelectedModelInstanceIds = new List<string>();
        }

        #region Properties
        /// <summary>
        /// 是否根节点，如果是，则不像普通的选择链接一样自动连接上级？
        /// 仅仅是为了实现一个MSProject那样的效果。
        /// </summary>
        public bool IsRootLevelNode { get; set; }

        /// <summary>
        /// 名称的图标
        /// </summary>
        public System.Windows.Media.ImageSource ImageSource
        {
            get
            {
                // Returns the folder image whatever the value of IsFolder.
                return UISetting.ChoiceSetFolder;
            }
        }

        public String Name { get; set; }

        public String Annotation { get; set; }

        public Boolean IsFolder { get; set; }

        public IList<String> SelectedModelInstanceIds { get; set; }

        public String UniuqeId { get; set; }

        public String FullPath { get; set; }

        public Boolean IsEnabled { get; set; }

        #endregion
    }
}
