/*
 * Holds the layer tree for the tree filter control and applies values chosen in the list filter to
 * that tree. TreeViewInit must run before any command or method here: StatisticsFilter is null
 * until then, and every member reads its RootCheckableNodes. StatisticsFilterViewModel calls
 * TreeViewInit during its own Initialize. LayerNodes is the filter's own root collection, so
 * changes made through the filter show in the tree.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.Shared;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    /// <summary>
    /// 树形用户控件上的全选和清除全部按钮的ViewModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class TreeFilterControlViewModel : NotificationObject
    {
        private ICommand selectAll;

        /// <summary>
        /// 全选
        /// </summary>
        public ICommand SelectAll
        {
            get { return selectAll; }
            set { selectAll = value; RaisePropertyChanged("SelectAll"); }
        }

        private ICommand clearAll;

        /// <summary>
        /// 清除全部
        /// </summary>
        public ICommand ClearAll
        {
            get { return clearAll; }
            set { clearAll = value; RaisePropertyChanged("ClearAll"); }
        }

        private ObservableCollection<LayerCheckableTreeNode> layerNodes;

        /// <summary>
        /// 构成树所需节点的节点集合
        /// </summary>
        public ObservableCollection<LayerCheckableTreeNode> LayerNodes
        {
            get { return layerNodes; }
            set { layerNodes = value; RaisePropertyChanged("LayerNodes"); }
        }

        private IStatisticsFilter statisticsFilter;

        /// <summary>
        /// 获取统计过滤器
        /// </summary>
        public IStatisticsFilter StatisticsFilter
        {
            get { return statisticsFilter; }
            private set { statisticsFilter = value; }
        }
        

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="statisticsFilter">统计过滤器</param>
        public void TreeViewInit(IStatisticsFilter statisticsFilter)
        {
            this.StatisticsFilter = statisticsFilter;

            // Assigns the collection reference rather than building a new collection, so
            // LayerNodes and the filter share the same roots.
            LayerNodes = statisticsFilter.RootCheckableNodes;
        }

        /// <summary>
        /// 判断所有节点是否为空
        /// </summary>
        /// <returns>返回布尔值，如果所有节点都为空返回true，否则返回false</returns>
        public bool IsFilterEmpty()
        {
            // The result is also stored on the filter. With no roots, All yields true.
            bool isFilterEmpty = StatisticsFilter.RootCheckableNodes.All(n => n.IsFilterEmpty());

            StatisticsFilter.IsFilterEmpty = isFilterEmpty;

            return isFilterEmpty;
        }

        /// <summary>
        /// 过滤数据
        /// </summary>
        /// <param name="datas">过滤集合</param>
        public void FilterDatas(List<string> datas)
        {
            // An empty selection leaves the tree as it is.
            if (datas.Count == 0)
            {
                return;
            }

            // Every root ends inactive. First its descendants are deactivated and its categories
            // filtered by datas. Empty or fully checked roots are then unchecked. Partly checked
            // roots are unchecked and trimmed with FilterCheckedFalseNodes. Unchecked roots keep
            // their check state.
            StatisticsFilter.RootCheckableNodes.ForEach(l =>
            {
                l.SetNodesActive(false);

                l.FilterCategories(datas);

                if (l.IsFilterEmpty())
                {
                    l.IsActive = false;
                    l.IsChecked = false;
                }
                else if (l.IsChecked == true)
                {
                    l.IsActive = false;
                    l.IsChecked = false;
                }
                else if (l.IsChecked == null)
                {
                    l.IsActive = false;
                    l.IsChecked = false;

                    l.FilterCheckedFalseNodes();
                }
                else
                {
                    l.IsActive = false;
                }
            });                      
        }

        private void ChangeFilterState()
        {
            StatisticsFilter.RootCheckableNodes.ForEach(l => l.SetNodesActive(true));
        }

        public TreeFilterControlViewModel()
        {
            // Both lambdas read StatisticsFilter when they run, not when they are built. Select
            // all checks and activates each root and its descendants. Clear all unchecks each root
            // but leaves it active, and deactivates its descendants.
            SelectAll = new RelayCommand(
                () => StatisticsFilter.RootCheckableNodes.ForEach(l =>
                {
                    l.IsChecked = true;
                    l.IsActive = true;

                    l.SetNodesActive(true);
                }));

            ClearAll = new RelayCommand(
                () => StatisticsFilter.RootCheckableNodes.ForEach(l =>
                {
                    l.IsChecked = false;
                    l.IsActive = true;

                    l.SetNodesActive(false);
                    
                }));
        }
    }
}
