/*
 * Drives the statistics filter dialog, which filters one IStatisticsFilter either by a group list
 * or by a layer tree. Initialize must run after MEF has set both imported view models. It builds
 * GroupNodes from the filter and hands the same filter to TreeFilterControlViewModel. It chooses
 * list mode when there are no groups or the first group is checked, wires the commands, and clears
 * the side not in use. On confirm, DoSave writes the chosen mode and selections back into the
 * filter, sets DialogResult to true and then runs the save action; cancel only sets DialogResult
 * to false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterUserControls;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.Shared;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 统计过滤器对应的ViewModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class StatisticsFilterViewModel : NotificationObject
    {
        /// <summary>
        /// 列表过滤用户控件的ViewModel
        /// </summary>
        [Import]
        public ListFilterControlViewModel ListFilterControlViewModel { get; set; }

        /// <summary>
        /// 树形过滤用户控件的ViewModel
        /// </summary>
        [Import]
        public TreeFilterControlViewModel TreeFilterControlViewModel { get; set; }

        private bool listFilterIsChecked;

        /// <summary>
        /// 列表过滤用户控件是否激活
        /// </summary>
        public bool ListFilterIsChecked
        {
            get { return listFilterIsChecked; }
            set { listFilterIsChecked = value; RaisePropertyChanged("ListFilterIsChecked"); }
        }

        private bool treeFilterIsChecked;

        /// <summary>
        /// 树形过滤用户控件是否激活
        /// </summary>
        public bool TreeFilterIsChecked
        {
            get { return treeFilterIsChecked; }
            set { treeFilterIsChecked = value; RaisePropertyChanged("TreeFilterIsChecked"); }
        }

        private ICommand groupSelectAll;

        /// <summary>
        /// 全选
        /// </summary>
        public ICommand GroupSelectAll
        {
            get { return groupSelectAll; }
            set { groupSelectAll = value; RaisePropertyChanged("GroupSelectAll"); }
        }

        private ICommand groupClearAll;

        /// <summary>
        /// 清除全部
        /// </summary>
        public ICommand GroupClearAll
        {
            get { return groupClearAll; }
            set { groupClearAll = value; RaisePropertyChanged("GroupClearAll"); }
        }

        private ICommand sureCommand;

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand SureCommand
        {
            get { return sureCommand; }
            set { sureCommand = value; RaisePropertyChanged("SureCommand"); }
        }

        private ICommand cancelCommand;

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand; }
            set { cancelCommand = value; RaisePropertyChanged("CancelCommand"); }
        }

        /// <summary>
        /// Stays null until a command runs: DoSave sets it to true and DoCancel to false, and each
        /// change is raised to bound views.
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        /// 窗口是否关闭
        /// </summary>
        public Nullable<bool> DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        private ObservableCollection<GroupCheckableNode> groupNodes;

        /// <summary>
        /// 分组节点
        /// </summary>
        public ObservableCollection<GroupCheckableNode> GroupNodes
        {
            get { return groupNodes; }
            set { groupNodes = value; RaisePropertyChanged("GroupNodes"); }
        }

        /// <summary>
        /// 获取统计过滤器
        /// </summary>
        public IStatisticsFilter StatisticsFilter { get; private set; }

        /// <summary>
        /// 保存执行的方法
        /// </summary>
        public Action DoSaveMethods { get; private set; }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="statisticsFilter">统计过滤器</param>
        /// <param name="saveAction">执行的保存方法</param>
        public void Initialize(IStatisticsFilter statisticsFilter, Action saveAction)
        {
            StatisticsFilter = statisticsFilter;

            // A temporary root node is built only to produce the group children. GroupNodes holds
            // that node's Children collection itself.
            GroupCheckableNode groupNode = new GroupCheckableNode();
            groupNode.InitTreeNode(StatisticsFilter);

            GroupNodes = groupNode.Children;

            TreeFilterControlViewModel.TreeViewInit(StatisticsFilter);

            // With no groups, list mode is forced on. Otherwise the first group's NodeIsChecked
            // decides; for example, an unchecked first group starts the dialog in tree mode.
            ListFilterIsChecked = groupNodes.Count == 0 ? true : groupNodes.FirstOrDefault().NodeIsChecked;

            SureCommand = new RelayCommand(DoSave);
            CancelCommand = new RelayCommand(DoCancel);
            GroupSelectAll = new RelayCommand(DoClickSelectAllButton);
            GroupClearAll = new RelayCommand(DoClickClearAllButton);

            // Stored for DoSave, which invokes it as its last step, after DialogResult is set.
            DoSaveMethods = saveAction;

            // GroupDatas starts as an empty list on each Initialize and is reset again on every
            // save.
            StatisticsFilter.GroupDatas = new List<string>();

            // Must follow the ListFilterIsChecked assignment, because that flag decides which side
            // gets cleared.
            ChangeFilterState();
        }

        /// <summary>
        /// 修改过滤器状态
        /// </summary>
        private void ChangeFilterState()
        {
            // In list mode every tree root is unchecked and its descendants deactivated. In tree
            // mode the same is done to the group nodes, so only the chosen side keeps its
            // selections.
            if (ListFilterIsChecked)
            {
                StatisticsFilter.RootCheckableNodes.ForEach(l =>
                {
                    l.IsChecked = false;
                    l.SetNodesActive(false);
                });
            }
            else
            {
                GroupNodes.ForEach(g =>
                {
                    g.IsChecked = false;
                    g.SetNodesActive(false);
                });
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void DoSave()
        {
            StatisticsFilter.GroupDatas = new List<string>();

            if (ListFilterIsChecked)
            {
                StatisticsFilter.IsListFilterUsing = true;

                // Only the first checked group is used. Any later checked groups are ignored, and
                // with none checked the selection is an empty list.
                StatisticsFilter.SelectedGroupByProperty = GroupNodes.FirstOrDefault(g => g.IsChecked);

                // For example, if a checked group has children A, B and C, and A and C are
                // checked, the list is ["A", "C"]. That list is passed to FilterDatas.
                List<string> selectedDatas = StatisticsFilter.SelectedGroupByProperty == null
                    ? new List<string>()
                    : StatisticsFilter.SelectedGroupByProperty.Children.Where(p => p.IsChecked).Select(p => p.Header).ToList();

                StatisticsFilter.FilterDatas(selectedDatas);

                // Between the two FilterDatas calls, every tree root is set inactive and
                // unchecked, and its descendants are deactivated.
                StatisticsFilter.RootCheckableNodes.ForEach(r =>
                {
                    r.IsActive = false; r.IsChecked = false;
                    r.SetNodesActive(false);
                });

                StatisticsFilter.FilterDatas(selectedDatas);
            }
            else
            {
                StatisticsFilter.IsListFilterUsing = false;

                StatisticsFilter.SelectedGroupByProperty = null;

                // Each root is reactivated and its descendants deactivated. A fully checked root
                // is also unchecked. Roots that are fully or partly checked (IsChecked true or
                // null) have their categories walked by EachCheckableTreeNode.
                StatisticsFilter.RootCheckableNodes.ForEach(r =>
                {
                    r.IsActive = true;

                    if (r.IsChecked == true)
                    {
                        r.IsChecked = false;

                        r.SetNodesActive(false);

                        EachCheckableTreeNode(r);
                    }
                    else if (r.IsChecked == null)
                    {
                        r.SetNodesActive(false);

                        EachCheckableTreeNode(r);
                    }
                    else
                    {
                        r.SetNodesActive(false);
                    }
                });                
            }

            // DialogResult is raised before the save action runs.
            DialogResult = true;

            DoSaveMethods();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void DoCancel()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Handles each category of a root by its tri-state check. A fully checked category is
        /// unchecked, its descendants are deactivated, and IsFilterEmpty is recomputed. A partly
        /// checked one has its descendants deactivated; then every filter, family, type and
        /// instance node is unchecked and set active again. An unchecked category is only
        /// deactivated. IsFilterEmpty is recomputed once more after the loop.
        /// </summary>
        private void EachCheckableTreeNode(LayerCheckableTreeNode layerNode)
        {
            layerNode.CategoryNodes.ForEach(c =>
            {
                if (c.IsChecked == true)
                {
                    c.IsChecked = false;

                    c.SetNodesActive(false);

                    StatisticsFilter.IsFilterEmpty = IsFilterAllEmpty();
                }
                else if (c.IsChecked == null)
                {
                    c.SetNodesActive(false);

                    c.FilterNodes.ForEach(d =>
                    {
                        if (d.IsChecked)
                        {
                            d.IsChecked = false;
                        }
                        d.IsActive = true;
                    });

                    c.FamilyNodes.ForEach(g =>
                    {
                        if (g.IsChecked)
                        {
                            g.IsChecked = false;
                        }
                        g.IsActive = true;
                    });

                    c.TypeNodes.ForEach(e =>
                    {
                        if (e.IsChecked == true)
                        {
                            e.IsChecked = false;
                        }
                        e.IsActive = true;
                    });

                    c.InstanceNodes.ForEach(i =>
                    {
                        if (i.IsChecked)
                        {
                            i.IsChecked = false;
                        }
                        i.IsActive = true;
                    });
                }
                else
                {
                    c.SetNodesActive(false);
                }
            });

            StatisticsFilter.IsFilterEmpty = IsFilterAllEmpty();
        }

        /// <summary>
        /// 判读整个过滤器是否是空的
        /// </summary>
        /// <returns>是否为空</returns>
        private bool IsFilterAllEmpty()
        {
            // All over an empty root collection returns true, so a filter with no roots counts as
            // empty.
            return StatisticsFilter.RootCheckableNodes.All(l => l.IsFilterEmpty());
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void DoClickSelectAllButton()
        {
            // Acts on the tree roots, not on GroupNodes: every root is checked and its descendants
            // activated.
            StatisticsFilter.RootCheckableNodes.ForEach(r =>
            {
                r.IsChecked = true;

                r.SetNodesActive(true);
            });
        }

        /// <summary>
        /// 清除全部
        /// </summary>
        private void DoClickClearAllButton()
        {
            // Unchecks every tree root and deactivates its descendants; GroupNodes are left
            // untouched.
            StatisticsFilter.RootCheckableNodes.ForEach(l =>
            {
                l.IsChecked = false;
                l.SetNodesActive(false);
            });
        }
    }
}
