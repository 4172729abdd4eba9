using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    /// <summary>
    /// Parameter-rule access via the model, group, and rule managers.
    /// </summary>
    public interface IParameterRuleDataService
    {
        IRevitModelManager RMDataManage { get; }

        IComponentGroupManager GroupManager { get; }

        IRuleManager CalRuleManage { get; }

        /// <summary>
        /// 获取左边构件树的数据
        /// </summary>
        /// <param name="shallReset">是否加载新的数据库中的对象(响应数据库切换的时候),重置</param>
        /// <returns></returns>
        IList<ParamTreeNode> GetComponentTreeDatas(bool shallReset);

        /// <summary>
        /// 通过双击构件树的Node获得对应的项数据，填充右侧DataGrid
        /// </summary>
        /// <param name="type">构件类型(楼板，墙，预制件)</param>
        /// <param name="familyName">构件类型下的构件名称(楼板A，楼板B)</param>
        /// <param name="groupName">构件名称下面的分组名称(建筑楼板组，幕墙瓦板组)</param>
        /// <param name="shallReset">是否从新加载数据库中的对象</param>
        /// <returns>返回填充客户端的列表</returns>
        IList<ParamRuleData> GetNodeToItems(ComponentType type, string familyName, string groupName, bool shallReset);

        /// <summary>
        /// 获取构件类型下的参数规则数据列表
        /// </summary>
        /// <param name="type">构件类型,墙,楼板,预制件</param>
        /// <param name="shallReset">是否重新加载激活的规则数据库</param>
        /// <returns>参数规则列表模型列表</returns>
        IList<ParamRuleData> GetRuleDatas(ComponentType type, bool shallReset = true);

        /// <summary>
        ///  参数规则导入到项目
        /// </summary>
        /// <param name="rules">参数规则列表(ProjectDataEntity中的数据模型)</param>
        /// <param name="shallNewProject">是否创建新的工程</param>
        void ImportToProject(IList<ProjectParameterRuleItem> rules, bool shallNewProject);

        /// <summary>
        /// 保存左边构件树列表到数据库表(RuleManagerDataBase)中
        /// 是否重新加载，如果否的话会在当前构件树下就行保存
        /// </summary>
        /// <param name="nodes">构件树数据</param>
        /// <param name="shallReset">节点是否变化</param>
        void Save(IList<ParamTreeNode> nodes, bool shallReset);

        /// <summary>
        /// 清空数据
        /// </summary>
        void ClearData();
    }
}
