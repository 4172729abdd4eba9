/*
 * Holds the permission tree nodes as an observable collection and keeps the Qd and De rule
 * selections linked. When a Qd-related node changes, the handlers read the checked Qd rule nodes
 * and call SwitchToDe, which checks the De rule nodes if none are checked yet. They then raise
 * PropertyChangedInCollection with the next-step flag and the checked list. De-related changes do
 * the mirror image with SwitchToQd, and the flag is true as soon as any Qd or De rule node is
 * checked.
 */
using BriraLin.RAC.Common.DataEntity;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 树的集合类
    /// </summary>
    public partial class RulesCheckableNodeCollection : ObservableCollection<CheckableTreeNode>
    {
        private IList<CheckableTreeNode> treeNodeCollection;
        private IList<RootCheckableNode> rootNode;
        private IList<AreaCheckableNode> areaNode;
        private IList<ProvinceCheckableNode> provinceNode;
        private IList<RuleCheckableNode> qdNode;
        private IList<RuleCheckableNode> deNode;
        /// <summary>
        /// Backing delegate for PropertyChangedInCollection; every handler invokes it directly, so
        /// a subscriber must be attached before any node change reaches them.
        /// </summary>
        private Action<bool, IList<RuleCheckableNode>> prop_isAllowNext;

        /// <summary>
        /// 是否是添加权限，将界面上的下一步启动
        /// </summary>
        private bool isAllowNext
        {
            get
            {
                // For example, one checked QdAdmin node and no De node gives true; with nothing
                // checked, both lists are empty and the result is false.
                bool flag = this.GetQds().Any() || this.GetDes().Any();
                return flag;
            }
        }

        public bool IsAllowNext
        {
            get { return this.isAllowNext; }
        }

        /// <summary>
        /// 获取所有的清单权限
        /// </summary>
        /// <returns></returns>
        public IList<RuleCheckableNode> GetQds()
        {
            // Builds a new list on each call by scanning all Nodes, keeping checked nodes whose
            // rule is one of the three Qd rules.
            return Nodes.Where(node => node.IsChecked && (new[] { SystemRule.QdPermission, SystemRule.QdAdmin, SystemRule.QdReadOnly }).Contains(node.Rule)).ToList();
        }

        /// <summary>
        /// 获取所有的工程权限
        /// </summary>
        /// <returns></returns>
        public IList<RuleCheckableNode> GetDes()
        {
            return Nodes.Where(node => node.IsChecked && (new[] { SystemRule.DePermission, SystemRule.DeAdmin, SystemRule.DeReadOnly }).Contains(node.Rule)).ToList();
        }

        /// <summary>
        /// 将次方法注册在ActivateWindow的曹松方发中，用于控制下一步按钮
        /// </summary>
        public event Action<bool, IList<RuleCheckableNode>> PropertyChangedInCollection
        {
            add { prop_isAllowNext = (Action<bool, IList<RuleCheckableNode>>)Delegate.Combine(prop_isAllowNext, value); }
            remove { prop_isAllowNext = (Action<bool, IList<RuleCheckableNode>>)Delegate.Remove(prop_isAllowNext, value); }
        }

        #region 注册

        /// <summary>
        /// 此方法响应树命令，清单权限选择完毕后，切换工程权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void i_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SwitchToDe(this.GetQds());

            // The flag is computed after SwitchToDe, so De nodes it has just checked count as
            // well.
            prop_isAllowNext(this.isAllowNext, this.GetQds());
        }

        /// <summary>
        /// 返回所有子节点和自身
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private IList<RuleCheckableNode> GetWithChildren(CheckableTreeNode node)
        {
            // The as cast yields null for area, province and root nodes, and the null filter drops
            // them, leaving only rule nodes.
            return node.GetAllNode().Select(o => o as RuleCheckableNode).Where(ruleNode => ruleNode != null).ToList();
        }

        /// <summary>
        /// 怒啊用于工程权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deRootNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            this.SwitchToQd(this.GetDes());
            // Passes the checked De nodes, not the Qd ones, as the list for this change.
            prop_isAllowNext(this.isAllowNext, this.GetDes());

        }

        /// <summary>
        /// 用于清单权限全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qdRootNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            this.SwitchToDe(this.GetQds());
            prop_isAllowNext(this.isAllowNext, this.GetQds());

        }

        /// <summary>
        /// 用于将全部清单权限切换至工程界面，
        /// </summary>
        /// <param name="sources"></param>
        /// <param name="exclude"></param>
        private void SwitchToDe(IList<RuleCheckableNode> sources, object exclude = null)
        {
            if (sources == null)
                return;
            // Nodes.Single throws if a code matches no node, or more than one node other than
            // exclude, so each code needs exactly one rule node.
            var des = SystemRule.DePermission.To(SystemRule.DeAdmin)
                .Select(code => Nodes.Single(node => node != exclude && node.Rule == code)).ToList();//取DePermission、DeAdmin、DeReadOnly值其中工程权限没有选中
            // De nodes are filled in only when some Qd node is checked and no De node is. For
            // example, checking QdReadOnly with all De nodes clear checks and selects every one of
            // them, while a single De node that is already checked leaves the rest alone.
            if (sources.Any() && des.All(node => !node.IsChecked))
            {
                foreach (var i in des)
                {
                    i.IsChecked = true; i.IsSelected = true;//DePermission、DeAdmin、DeReadOnly选中

                }
            }

        }

        #endregion
    }
}
