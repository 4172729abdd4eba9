/*
 * Holds the filter state for a quantity statistics view. Initialize creates five observable node
 * collections and a group list; a set of dictionaries and lists is created once with the object.
 * The Get methods and RootCheckableNodes hand out the current collection instances, so anything
 * bound to them sees whatever other code later puts in. Initialize must run before those getters
 * return anything but null, and each later call swaps in fresh empty collections.
 * FilterDatas(List<string>) stores a copy of the given groups in GroupDatas.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsImp
{
    /// <summary>
    /// 工具集统计筛选条件
    /// </summary>
    public class QdOrDeWorkStatisticsFilter : IStatisticsFilter
    {
        private IMethodItemSummary methodItemSummary;

        private ObservableCollection<LayerCheckableNode> filterLayers;

        private ObservableCollection<ComponentNameCheckableNode> filterComponentNames;

        private ObservableCollection<ComponentBhCheckableNode> filterComponentBhs;

        private ObservableCollection<GroupCheckableNode> filterGroups;

        private ObservableCollection<LayerCheckableTreeNode> filterTreeLayers;

        #region 工具集方法

        public IMethodItemSummary MethodItemSummary
        {
            get
            {
                return methodItemSummary;
            }
        }

        /// <summary>
        /// Each call replaces the five collections and GroupDatas with new empty instances.
        /// Anything still holding the previous instances keeps them and stops seeing changes made
        /// through the getters. The dictionaries and lists created with the object are left
        /// untouched.
        /// </summary>
        public void Initialize()
        {
            #region 初始化对象

            filterLayers = new ObservableCollection<LayerCheckableNode>();
            filterComponentNames = new ObservableCollection<ComponentNameCheckableNode>();
            filterComponentBhs = new ObservableCollection<ComponentBhCheckableNode>();
            filterGroups = new ObservableCollection<GroupCheckableNode>();
            filterTreeLayers = new ObservableCollection<LayerCheckableTreeNode>();
            GroupDatas = new List<string>();

            #endregion
        }

        /// <summary>
        /// 获取筛选图层
        /// </summary>
        public ObservableCollection<LayerCheckableNode> GetFilterLayers()
        {
            // Returns the instance itself, so items the caller adds go straight into the filter's
            // state; before Initialize this is null.
            return filterLayers;
        }

        /// <summary>
        /// 获取筛选构件名称
        /// </summary>
        public ObservableCollection<ComponentNameCheckableNode> GetFilterComponentNames()
        {
            return filterComponentNames;
        }

        /// <summary>
        /// 获取筛选构件编号
        /// </summary>
        public ObservableCollection<ComponentBhCheckableNode> GetFilterComponentBhs()
        {
            return filterComponentBhs;
        }

        /// <summary>
        /// 获取图层树
        /// </summary>
        public ObservableCollection<LayerCheckableTreeNode> GetFilterTreeLayers()
        {
            return filterTreeLayers;
        }

        /// <summary>
        /// 获取分组
        /// </summary>
        public ObservableCollection<GroupCheckableNode> GetFilterGroups()
        {
            return filterGroups;
        }

        /// <summary>
        /// 筛选数据1 在工具集和施工清册中使用
        /// </summary>
        /// <param name="layerMaps">层名,构件名称,层名,层名</param>
        /// <param name="groups">分组</param>
        public void FilterDatas(Dictionary<string, IDictionary<string, IList<string>>> layerMaps, List<string> groups)
        {

        }

        /// <summary>
        /// 筛选数据2 在已完成工程量统计中使用
        /// </summary>
        /// <param name="layerNames">图层</param>
        /// <param name="componentNames">构件名称</param>
        /// <param name="groups">分组</param>
        /// <param name="componentBhs">构件编号</param>
        public void FilterDatas(List<string> layerNames, List<string> componentNames, List<string> groups, List<string> componentBhs)
        {

        }

        /// <summary>
        /// 设置构件编号
        /// </summary>
        /// <param name="selectedGroups">选择分组</param>
        /// <param name="condition">筛选条件（图层&构件名称）条件层名传层名，构件名称传构件名称以此类推</param>
        /// <param name="selectedLayerChildrens">条件层下的所有子节点</param>
        public void SetComponentBhList(List<string> selectedGroups, string condition, string selectedLayerChildrens)
        {
            
        }

        #endregion

        /// <summary>
        /// These are readonly and created with the object, so the references the properties below
        /// return stay the same for the object's lifetime and are shared by every caller. Nothing
        /// in this class clears them.
        /// </summary>
        private readonly IDictionary<string, string> layers = new Dictionary<string, string>();
        private readonly IDictionary<string, string> componentNames = new Dictionary<string, string>();
        private readonly IDictionary<string, string> componentBhs = new Dictionary<string, string>();
        private readonly IList<string> filterByLayer = new List<string>();
        private readonly IList<string> filterByComponentName = new List<string>();
        private readonly IList<string> filterByComponentBh = new List<string>();
        private readonly IDictionary<string, IList<string>> equalSets = new Dictionary<string, IList<string>>();

        public IDictionary<string, string> Layers { get { return layers; } }

        public IDictionary<string, string> ComponentNames { get { return componentNames; } }

        public IDictionary<string, string> ComponentBhs { get { return componentBhs; } }

        public IList<string> FilterByLayer { get { return filterByLayer; } }

        public IList<string> FilterByComponentName { get { return filterByComponentName; } }

        public IList<string> FilterByComponentBh { get { return filterByComponentBh; } }

        public IDictionary<string, IList<string>> EqualSets { get { return equalSets; } }

        /// <summary>
        /// The same instance GetFilterTreeLayers returns, so it becomes a different object whenever
        /// Initialize runs.
        /// </summary>
        public ObservableCollection<LayerCheckableTreeNode> RootCheckableNodes { get { return GetFilterTreeLayers(); } }

        public List<string> GroupDatas { get; set; }

        public bool IsListFilterUsing { get; set; }

        public GroupCheckableNode SelectedGroupByProperty { get; set; }

        public bool IsFilterEmpty { get; set; }

        public void FilterDatas(List<string> groupDatas)
        {
            // Because this is a copy, later changes to the caller's list do not reach GroupDatas.
            // A null argument makes the List constructor throw ArgumentNullException.
            GroupDatas = new List<string>(groupDatas);
        }
    }
}
