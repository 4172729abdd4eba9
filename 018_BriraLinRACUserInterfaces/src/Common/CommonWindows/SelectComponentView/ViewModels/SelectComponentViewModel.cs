/*
 * Backs a dialog for picking component types. InitData builds the commands and a two-level tree:
 * one category per group from the group manager, in ShowOrder, each holding one checkable child
 * per selectable type. It then checks the children named in a comma-separated string. The commands
 * check, clear, invert or cascade checks over that tree. Confirm turns the checked children back
 * into a comma-separated string in SelectedComponents and sets DialogResult to true. The commands
 * are null until InitData runs, so it must be called before the view uses them.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.SelectComponentView.ViewModels
{
    /// <summary>
    /// Each MEF import gets a fresh instance, so a reopened dialog starts with no leftover checks
    /// or result.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectComponentViewModel : NotificationObject
    {

        /// <summary>
        /// 构件库管理器
        /// </summary>
        private IComponentGroupManager componentGroupManager;

        private bool? dialogResult;

        private string selectedComponents;

        /// <summary>
        /// 构件库树状节点数据集
        /// </summary>
        private ObservableCollection<ComponentTreeNode> componentTreeDatas;

        /// <summary>
        /// 全选命令
        /// </summary>
        private ICommand selectAllCommand;

        /// <summary>
        /// 全清命令
        /// </summary>
        private ICommand removeAllCommand;

        /// <summary>
        /// 确认命令
        /// </summary>
        private ICommand confirmCommand;

        /// <summary>
        /// 取消命令
        /// </summary>
        private ICommand cancelCommand;

        /// <summary>
        /// 全选/取消命令
        /// </summary>
        private ICommand checkedCommand;

        /// <summary>
        /// 反选命令
        /// </summary>
        private ICommand reverseCommand;

        /// <summary>
        /// 构件库管理器
        /// </summary>
        public IComponentGroupManager GroupManager
        {
            get { return this.componentGroupManager; }
            set { this.componentGroupManager = value; }
        }

        /// <summary>
        /// MEF calls this constructor and supplies the group manager; nothing else is set up until
        /// InitData.
        /// </summary>
        [ImportingConstructor]
        public SelectComponentViewModel(IComponentGroupManager componentGroupManager)
        {
            this.GroupManager = componentGroupManager;
        }

        /// <summary>
        /// 对话框返回
        /// </summary>
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                // Raises change notification so bindings on DialogResult see true after confirm
                // and null after cancel.
                this.RaisePropertyChanged(() => this.DialogResult);
            }
        }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string SelectedComponents
        {
            get { return selectedComponents; }
            // Private setter: within this class only confirm assigns it through this setter, which
            // also raises the notification.
            private set
            {
                selectedComponents = value;
                this.RaisePropertyChanged(() => this.SelectedComponents);
            }
        }

        /// <summary>
        /// 选择构件类型的集合
        /// </summary>
        public IList<ComponentType> SelectedComponentTypes
        {
            get
            {
                // Reads only the second level, the children of each category, never the category
                // nodes themselves, and counts only IsChecked == true. Duplicates collapse to one
                // entry via GroupBy then First, keeping first-seen order; e.g. checked A, B, A
                // yields [A, B].
                var result = ComponentTreeDatas.SelectMany(x => x.Children).OfType<ComponentTreeNode>().Where(x => x.IsChecked == true).Select(x => x.ComponentType).GroupBy(x => x).Select(x => x.First()).ToList();

                return result;
            }
        }

        /// <summary>
        /// 构件库树状节点数据集
        /// </summary>
        public ObservableCollection<ComponentTreeNode> ComponentTreeDatas
        {
            get { return componentTreeDatas; }
            private set { componentTreeDatas = value; }
        }

        /// <summary>
        /// 全选命令
        /// </summary>
        public ICommand SelectAllCommand
        {
            get { return selectAllCommand; }
            private set { selectAllCommand = value; }
        }

        /// <summary>
        /// 全清命令
        /// </summary>
        public ICommand RemoveAllCommand
        {
            get { return removeAllCommand; }
            private set { removeAllCommand = value; }
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get { return confirmCommand; }
            private set { confirmCommand = value; }
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand; }
            private set { cancelCommand = value; }
        }

        /// <summary>
        /// 全选/取消命令
        /// </summary>
        public ICommand CheckedCommand
        {
            get { return checkedCommand; }
            private set { checkedCommand = value; }
        }

        /// <summary>
        /// 反选命令
        /// </summary>
        public ICommand ReverseCommand
        {
            get { return reverseCommand; }
            private set { reverseCommand = value; }
        }

        /// <summary>
        /// Called from InitData; every command is typed to a ComponentTreeNode parameter, so a
        /// binding passes one as its command parameter.
        /// </summary>
        private void InitCommands()
        {
            this.SelectAllCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteSelectAllCommand);
            this.RemoveAllCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteRemoveAllCommand);
            this.ConfirmCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteConfirmCommand);
            this.CancelCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteCancelCommand);
            this.CheckedCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteCheckedCommand);
            this.ReverseCommand = new DelegateCommand<ComponentTreeNode>(this.ExecuteReverseCommand);
        }

        /// <summary>
        /// 执行全部选择命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteSelectAllCommand(ComponentTreeNode node)
        {
            // Flattens one level, so only type nodes are checked; category nodes keep their own
            // state.
            foreach (var nd in ComponentTreeDatas.SelectMany(x => x.Children))
            {
                nd.IsChecked = true;
            }
        }

        /// <summary>
        /// 执行全清命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteRemoveAllCommand(ComponentTreeNode node)
        {
            // Like select all, this clears only the type nodes beneath each category.
            foreach (var nd in ComponentTreeDatas.SelectMany(x => x.Children))
            {
                nd.IsChecked = false;
            }
        }

        /// <summary>
        /// 执行确认命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteConfirmCommand(ComponentTreeNode node)
        {
            var result = SelectedComponentTypes;

            // Joins each type's ToString with commas and no spaces, the same form InitData splits
            // back, e.g. [A, B] becomes "A,B".
            SelectedComponents = string.Join(",", result);

            DialogResult = true;

        }

        /// <summary>
        /// 执行取消命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteCancelCommand(ComponentTreeNode node)
        {
            selectedComponents = string.Empty;

            // Null rather than false marks a cancel, distinct from confirm's true.
            DialogResult = null;
        }

        /// <summary>
        /// 执行选择命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteCheckedCommand(ComponentTreeNode node)
        {
            // Checked only in debug builds; in release a null node throws when its Children is
            // read.
            Debug.Assert(node != null);

            foreach (var nd in node.Children)
            {
                // Cascades the category's state to its direct children only, e.g. checking a
                // category checks every type under it.
                nd.IsChecked = node.IsChecked;
            }
        }

        /// <summary>
        /// 执行反选命令
        /// </summary>
        /// <param name="node"></param>
        private void ExecuteReverseCommand(ComponentTreeNode node)
        {
            foreach (var i in ComponentTreeDatas)
            {
                foreach (var j in i.Children)
                {
                    // Inverts each type node in every category; the category nodes are left as
                    // they are.
                    j.IsChecked = !j.IsChecked;
                }
            }
        }

        /// <summary>
        /// 初始窗体数据
        /// </summary>
        public void InitData(string selectedText)
        {
            // Commands and tree are rebuilt on each call, replacing any earlier tree and its
            // checks.
            InitCommands();
            InitComponentGroups();

            if (string.IsNullOrEmpty(selectedText) == false)
            {
                // Pieces are compared to ComponentType.ToString exactly and case-sensitively with
                // no trimming, so "A,B" checks A and B while "A, B" matches only A; names matching
                // no type are skipped.
                var selectTypes = selectedText.Split(',');

                var types = ComponentTreeDatas.SelectMany(x => x.Children).OfType<ComponentTreeNode>().Where(x => Array.Exists(selectTypes, y => y.Equals(x.ComponentType.ToString())));

                foreach (var selectType in types)
                {
                    selectType.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// 初始构件库数据到界面数据对象
        /// </summary>
        private bool InitComponentGroups()
        {
            // The categories are this product's component groups (构件分组), in their order: each
            // keeps the selectable types of its component classes.
            var types = componentGroupManager.GetSelectableComponentTypes(true).ToList();

            // Categories follow ShowOrder; each gets the selectable types whose component's
            // GroupId equals the group's, so a type in no listed group appears nowhere in the
            // tree. Types inside a category keep the order the manager returned them in.
            ComponentTreeDatas = new ObservableCollection<ComponentTreeNode>(componentGroupManager.Groups.Values.OrderBy(g => g.ShowOrder).Select(group =>
                new ComponentTreeNode { Header = group.GroupName, Children = new ObservableCollection<CheckableTreeNode>(types.Where(x => componentGroupManager.GetComponent(x).GroupId == group.GroupId).Select(node => MapFromReChildren(node))) }));

            return true;
        }

        /// <summary>
        /// 初始构建类型数据到界面数据对象
        /// </summary>
        /// <param name="nd">构建类型</param>
        /// <returns>构建树状节点</returns>
        private ComponentTreeNode MapFromReChildren(ComponentType nd)
        {
            // The description is the shown text, while ComponentType keeps the value used for
            // selection and for the comma-separated round trip.
            var item = new ComponentTreeNode { Header = nd.GetDescription() };

            item.ComponentType = nd;

            return item;
        }
    }
}
