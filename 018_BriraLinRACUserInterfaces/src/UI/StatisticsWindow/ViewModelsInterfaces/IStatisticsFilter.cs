using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces
{
    /// <summary>
    /// 工作量统计——筛选器
    /// </summary>
    public interface IStatisticsFilter
    {
        /// <summary>
        /// 初始化
        /// </summary>
        void Initialize();

        /// <summary>
        /// 获取筛选器——图层
        /// </summary>
        /// <returns></returns>
        ObservableCollection<LayerCheckableNode>GetFilterLayers();

        /// <summary>
        /// 获取筛选器——结构类别
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ComponentNameCheckableNode> GetFilterComponentNames();

        /// <summary>
        /// 获取筛选器——构件编号
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ComponentBhCheckableNode> GetFilterComponentBhs();

        /// <summary>
        /// 获取筛选器——图层
        /// </summary>
        /// <returns></returns>
        ObservableCollection<LayerCheckableTreeNode> GetFilterTreeLayers();

        /// <summary>
        /// 获取筛选器——构件类型
        /// </summary>
        /// <returns></returns>
        ObservableCollection<GroupCheckableNode> GetFilterGroups();

        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="model_clzzmx_filterResult">模型对应构件名称对应构件编号</param>
        /// <param name="planScheduleResult">计划时间段</param>
        void FilterDatas(Dictionary<string, IDictionary<string, IList<string>>> model_clzzmx_filterResult, List<string> planScheduleResult);

        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="model_filterResult"></param>
        /// <param name="clzzmx_filterResult"></param>
        /// <param name="bh_filterResult"></param>
        /// <param name="planScheduleResult"></param>
        void FilterDatas(List<string> model_filterResult, List<string> clzzmx_filterResult, List<string> bh_filterResult,
            List<string> planScheduleResult);

        /// <summary>
        /// 设置构件编号值
        /// </summary>
        /// <param name="bhList">构件编号列表</param>
        /// <param name="bhRange">构件范围</param>
        /// <param name="bhLoop">构件循环</param>
        void SetComponentBhList(List<string> bhList, string bhRange, string bhLoop);

        /// <summary>The list filter's layers, component names and component codes: a name to its key (a code to its component name).</summary>
        IDictionary<string, string> Layers { get; }

        IDictionary<string, string> ComponentNames { get; }

        IDictionary<string, string> ComponentBhs { get; }

        /// <summary>The names the list filter offers ticked.</summary>
        IList<string> FilterByLayer { get; }

        IList<string> FilterByComponentName { get; }

        IList<string> FilterByComponentBh { get; }

        /// <summary>A name to the keys it goes with.</summary>
        IDictionary<string, IList<string>> EqualSets { get; }

        /// <summary>The tree filter's layers (the same nodes as GetFilterTreeLayers).</summary>
        ObservableCollection<LayerCheckableTreeNode> RootCheckableNodes { get; }

        /// <summary>The values of the group-by property the filter keeps.</summary>
        List<string> GroupDatas { get; set; }

        bool IsListFilterUsing { get; set; }

        GroupCheckableNode SelectedGroupByProperty { get; set; }

        bool IsFilterEmpty { get; set; }

        /// <summary>Keeps the given values of the group-by property.</summary>
        void FilterDatas(List<string> groupDatas);
    }
}
