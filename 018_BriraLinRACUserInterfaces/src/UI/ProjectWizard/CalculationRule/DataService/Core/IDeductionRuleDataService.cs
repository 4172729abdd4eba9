using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    /// <summary>
    /// 扣减规则数据服务接口,定义获取扣减规则的接口
    /// </summary>
    public interface IDeductionRuleDataService
    {
        /// <summary>
        /// Deduction-rule access via the rule, model, and group managers.
        /// </summary>
        IRuleManager CalRuleManage { get; }

        IRevitModelManager RMDataManage { get; }

        IComponentGroupManager GroupManager { get; }

        /// <summary>
        /// Whether the rules are worked in bill-of-quantities (清单) mode rather than quota (定额) mode.
        /// </summary>
        bool IsQingDanMode { get; set; }
        /// <summary>
        /// 清空数据(当切换模型的时候用),重置数据
        /// </summary>
        void ClearData();

        /// <summary>
        /// 获取构件树数据
        /// </summary>
        /// <param name="isReload">是否重新加载界面</param>
        /// <returns></returns>
        IList<DedTreeNode> GetComponentTreeDatas(bool isReload = true);

        /// <summary>
        /// 获取构件组所属的扣减规则数据列表
        /// </summary>
        /// <param name="type">构件类型</param>
        /// <param name="familyName">构件族名称</param>
        /// <param name="groupTitle">构件分组名称</param>
        /// <param name="isReload">是否更改为空Database数据</param>
        /// <returns>扣减规则列表</returns>
        IList<DeductionRuleData> GetNodeToItems(ComponentType type, string familyName, string groupTitle, bool isReload);

        /// <summary>
        /// 获取构件类型下的扣减规则数据列表
        /// </summary>
        /// <param name="type">构件类型</param>
        /// <returns>扣减规则列表</returns>
        IList<DeductionRuleData> GetRuleDatas(ComponentType type, bool isReload);

        /// <summary>
        /// 把RuleManagerDataBase的数据Copy到Project.dll的数据中去,并保存到项目文件中
        /// </summary>
        /// <param name="rules">Project.dll中扣减规则数据集合</param>
        /// <param name="mode">导入的模式</param>
        void ImportToProject(IList<ProjectDeductionRule> rules, Mode mode = Mode.AddMode);

        /// <summary>
        /// 保存构件树界面上的数据到数据库中
        /// </summary>
        /// <param name="nodes">构件树数据</param>
        /// <param name="shallReset">节点是否有变化</param>
        void Save(IList<DedTreeNode> nodes, bool shallReset = true);

        /// <summary>
        /// The deduction tree of the bill (ComponentType.QD) or quota (ComponentType.DE) rules.
        /// </summary>
        IList<DedTreeNode> GetCollectionByComponentType(int type);

        /// <summary>
        /// Brings the bill or quota deduction rules back to the rule database's; true when done.
        /// </summary>
        bool Init(bool isQdMode);

        /// <summary>
        /// Writes a tree node's edited rule values to the rules of its component type.
        /// </summary>
        void UpdateRule(ComponentType type, string id, string attribute, string operation, string value, string deductionValue);

        void ImportExcel(string fileName);

        bool ExportExcel(string fileName, out string message);

        /// <summary>
        /// The rules kept for an entity type; empty where this product keeps none.
        /// </summary>
        IList<DeductionRuleData> GetValueByEntityType(string entityType);

        /// <summary>
        /// Saves the rules; null or empty when saved, else the error text.
        /// </summary>
        string SaveKcDeductionData(IList<DeductionRuleData> datas);
    }
}
