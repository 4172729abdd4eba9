/*
 * Shared base for activation view models that show a checkable tree of rules and keep
 * SelectedRuleNodes in step with it. The select-all and clear commands walk RuleNodes recursively,
 * setting IsChecked and IsLoaded on every node. Select-all also adds or removes each node in
 * SelectedRuleNodes, while clear empties the collection once the walk ends. Selected rule codes
 * come from GetSelectedContent; when the S_Public code is present without the sprinkler code, a
 * Yes/No prompt offers to add it and SelectedRuleNodes is updated either way. Icon properties load
 * images from the application directory, and most flag properties notify bindings only on change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows
    ;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Model;
using BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Views;
using System.IO;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels;
using System.Collections.ObjectModel;


namespace BriraLin.RAC.UserInterfaces.UI.Activate.Activate.ViewModels
{
    abstract partial class ZJViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        protected ZJViewModel()
        {
            // Created here so SubmitSelected and SelectedRuleNodesChanged can search it before any
            // rule tree is assigned.
            SelectedRuleNodes = new ObservableCollection<CheckableTreeNode>();
            SelectCommand = new DelegateCommand(HandleSelectAll);
            ClearCommand = new DelegateCommand(HandleClearAll);
        }

        #region 获取授权书

        private object _selectedGetLicenceMethod;//获取授权书方式
        public System.Windows.Media.ImageSource ActivateRequestUp
        {
            get
            {
                // The path is rebuilt and the image reloaded on each read; a missing file yields
                // null, which leaves the bound image empty.
                var iconPath = AppDomain.CurrentDomain.BaseDirectory + @"\Ribbon\Icon\ActivateRequestUp_H32.ico";
                if (File.Exists(iconPath))
                {
                    var image = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(iconPath)) as System.Windows.Media.ImageSource;
                    if (image != null)
                        return image;
                }
                return null;
            }
        }
        public System.Windows.Media.ImageSource ActivateDown
        {
            get
            {
                var iconPath = AppDomain.CurrentDomain.BaseDirectory + @"\Resources\ActivateDown_V128.ico";
                if (File.Exists(iconPath))
                {
                    var image = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(iconPath)) as System.Windows.Media.ImageSource;
                    if (image != null)
                        return image;
                }

                return null;
            }
        }

        private RulesCheckableNodeCollection _ruleNodes;
        public RulesCheckableNodeCollection RuleNodes
        {
            get { return _ruleNodes; }
            set
            {
                if (_ruleNodes != value)
                {
                    _ruleNodes = value;
                    RaisePropertyChanged("RuleNodes");
                }
            }
        }

        private ObservableCollection<CheckableTreeNode> selectedRuleNodes;

        public ObservableCollection<CheckableTreeNode> SelectedRuleNodes
        {
            get { return selectedRuleNodes; }
            set { selectedRuleNodes = value; RaisePropertyChanged("SelectedRuleNodes"); }
        }

        private string _activatingStatus;
        public string ActivatingStatus
        {
            get { return _activatingStatus; }
            set
            {
                if (_activatingStatus != value)
                {
                    _activatingStatus = value;
                    RaisePropertyChanged("ActivatingStatus");
                }
            }
        }
        /// <summary>
        /// Replaces any entry whose Content equals rmsg with the node that
        /// RulesCheckableNodeCollection.GetRule finds in RuleNodes for that code, so the code
        /// appears once and refers to the tree's own node.
        /// </summary>
        protected void SelectedRuleNodesChanged(string rmsg)
        {
            var node = SelectedRuleNodes.FirstOrDefault(item => { return item.Content == rmsg; });
            if (node != null)
                SelectedRuleNodes.Remove(node);
            CheckableTreeNode checkableTreeNode = RulesCheckableNodeCollection.GetRule(this.RuleNodes, rmsg);
            SelectedRuleNodes.Add(checkableTreeNode);
        }

        private bool isEnable;
        /// <summary>
        /// 是否可激活
        /// </summary>
        public bool IsEnable
        {
            get { return isEnable; }
            set
            {
                if (isEnable != value)
                {
                    isEnable = value;
                    RaisePropertyChanged("IsEnable");
                }
            }
        }

        /// <summary>
        /// True only when the sprinkler prompt was shown and answered Yes. If S_Public is not
        /// selected or the sprinkler code is already there, MessageSelected returns OK and this
        /// returns false.
        /// </summary>
        protected bool IsSelectedSpublic()
        {
            int sprirkinglerRule, spublicRule;
            IList<string> selected = GetSelectedRule(out sprirkinglerRule, out spublicRule);
            return MessageSelected(selected, sprirkinglerRule, spublicRule) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Appends the sprinkler code to selected and syncs SelectedRuleNodes before the answer is
        /// looked at, so both happen whether the user picks Yes or No; the caller decides whether
        /// to undo the list change.
        /// </summary>
        private MessageBoxResult MessageSelected(IList<string> selected, int sprirkinglerRule, int spublicRule)
        {
            if (selected.Contains(spublicRule.ToString()) && !selected.Contains(sprirkinglerRule.ToString()))
            {
                selected.Add(sprirkinglerRule.ToString());
                MessageBoxResult result = MessageBox.Show("您选择了S_Public构件规则，系统会根据规则自动加载S_Sprinkler喷淋构件规则，是否继续加载？", "注意", MessageBoxButton.YesNo, MessageBoxImage.Question);
                this.SelectedRuleNodesChanged(sprirkinglerRule.ToString());
                return result;
            }
            return MessageBoxResult.OK;
        }

        private IList<string> GetSelectedRule(out int sprirkinglerRule, out int spublicRule)
        {
            IList<string> selected = this.GetSelectedContent();
            // The sprinkler code is the numeric sum of the two configured codes, e.g. SPublicRule
            // "2" and SSprinklerRule "4" give 6, compared as the string "6"; int.Parse throws if
            // either setting is not an integer.
            sprirkinglerRule = int.Parse(ActivateModel.DefaultModel.SPublicRule) + int.Parse(ActivateModel.DefaultModel.SSprinklerRule);
            spublicRule = int.Parse(ActivateModel.DefaultModel.SPublicRule);
            return selected;
        }

        protected List<string> GetSelectedRules()//喷淋的特殊处理
        {
            int sprirkinglerRule, spublicRule;
            // ToList makes a separate list, so adding or removing the code below does not change
            // the list GetSelectedContent returned.
            List<string> selected = GetSelectedRule(out sprirkinglerRule, out spublicRule).ToList<string>();
            string SSprinklerRule = ActivateModel.DefaultModel.SSprinklerRule;
            // This guard compares against the raw SSprinklerRule string, while MessageSelected
            // checks the summed code; both must be absent for the prompt to appear.
            if (SSprinklerRule != null && selected.Contains(spublicRule.ToString()) && (selected.Contains(SSprinklerRule) == false))
            {
                MessageBoxResult result = MessageSelected(selected, sprirkinglerRule, spublicRule);
                if (result == MessageBoxResult.No)
                {
                    // On No the summed code is taken back out of the returned list and
                    // SelectedRuleNodesChanged runs again for that code.
                    selected.Remove(sprirkinglerRule.ToString());
                    this.SelectedRuleNodesChanged(sprirkinglerRule.ToString());
                }
            }
            return selected;
        }


        /// <summary>
        /// Seven codes from ActivateModel.DefaultModel in a fixed order, S_Public and S_Sprinkler
        /// first; a new list is built on each call.
        /// </summary>
        protected List<string> DefaultSelectedRules()
        {
            List<string> selectedRules = new List<string>();
            selectedRules.Add(ActivateModel.DefaultModel.SPublicRule);
            selectedRules.Add(ActivateModel.DefaultModel.SSprinklerRule);
            selectedRules.Add(ActivateModel.DefaultModel.JCCADSRule);
            selectedRules.Add(ActivateModel.DefaultModel.UPDATECADSRule);
            selectedRules.Add(ActivateModel.DefaultModel.IJCCADSRule);
            selectedRules.Add(ActivateModel.DefaultModel.WDFormer);
            selectedRules.Add(ActivateModel.DefaultModel.SelectDMXRM);
            return selectedRules;
        }

        public List<string> SelectedRules { get; private set; }

        #endregion
        #region 服务

        private bool isClearEnable;
        public bool IsClearEnable
        {
            get { return isClearEnable; }
            set
            {
                if (isClearEnable != value)
                {
                    isClearEnable = value;
                    RaisePropertyChanged("IsClearEnable");
                }
            }
        }

        private bool isNextable;
        public bool IsNextable
        {
            get { return isNextable; }
            set
            {
                if (isNextable != value)
                {
                    isNextable = value;
                    RaisePropertyChanged("IsNextable");
                }
            }
        }

        public ICommand SelectCommand { get; private set; }
        public ICommand ClearCommand { get; private set; }

        /// <summary>
        /// Same steps as HandleClearAll but only for the children of the given node, though it
        /// still empties all of SelectedRuleNodes.
        /// </summary>
        private void ClearSubmit(CheckableTreeNode obj)
        {
            foreach (var node in obj.Children)
            {
                this.NodeClear(node);
            }
            SelectedRuleNodes.Clear();
        }
        /// <summary>
        /// Checks and loads every node of RuleNodes at any depth; RuleNodes must be assigned before
        /// this command runs.
        /// </summary>
        private void HandleSelectAll()
        {
            this.NodeSelectAll(true, RuleNodes.Children);
        }
        /// <summary>
        /// NodeClear leaves SelectedRuleNodes alone, so the collection is emptied once after the
        /// whole tree is unchecked.
        /// </summary>
        private void HandleClearAll()
        {
            foreach (var node in RuleNodes.Children)
            {
                this.NodeClear(node);
            }
            SelectedRuleNodes.Clear();
        }
        /// <summary>
        /// 节点全选
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="nodes"></param>
        private void NodeSelectAll(bool isChecked, IList<RuleCheckableNode> nodes)
        {
            // Stops the recursion at nodes whose Children list is null.
            if (nodes == null)
                return;
            foreach (var node in nodes)
            {
                node.IsChecked = isChecked;
                node.IsLoaded = isChecked;
                // Submitted after both flags are set so SubmitSelected sees the new state, and
                // only then is the node's subtree processed.
                this.SubmitSelected(node);
                this.NodeSelectAll(isChecked, node.Children);
            }
        }
        /// <summary>
        /// 提交单个节点选择
        /// </summary>
        /// <param name="parent"></param>
        private void SubmitSelected(CheckableTreeNode parent)
        {
            // A node is kept when loaded and checked, or when loaded with a non-empty
            // CadTypeDisplayName even if unchecked; entries are matched by Content, so no two
            // share one.
            if ((parent.IsLoaded && parent.IsChecked) || (!string.IsNullOrEmpty(parent.CadTypeDisplayName) && parent.IsLoaded))
            {
                if (SelectedRuleNodes.FirstOrDefault(item => { return item.Content == parent.Content; }) == null)
                    SelectedRuleNodes.Add(parent);
            }
            else
            {
                var node = SelectedRuleNodes.FirstOrDefault(item => { return item.Content == parent.Content; });
                if (node != null)
                    SelectedRuleNodes.Remove(node);
            }
        }

        /// <summary>
        /// 节点清空选择
        /// </summary>
        /// <param name="node"></param>
        private void NodeClear(CheckableTreeNode node)
        {
            // Recursively clears IsChecked and IsLoaded from this node down; SelectedRuleNodes is
            // not updated here.
            if (node == null)
                return;
            node.IsChecked = false;
            node.IsLoaded = false;
            foreach (var child in node.Children)
            {
                this.NodeClear(child);
            }
        }
#endregion
    }
}
