/*
 * Serves the calculation-rule data behind the project output wizard, using the calculation
 * database manager taken from the Revit model manager. Reads go through Fetch on the
 * quantities-combination rules, get narrowed by a name or sibling expression, and become read-only
 * flex data. Writes change fetched items or remove rules by component type, and then commit with
 * SaveChanges. MEF creates a new instance for each import (NonShared), so instances do not share
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    [Export(typeof(IProjOutputDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ProjOutputDataService : IProjOutputDataService
    {
        private IProjOutputRuleManager projOutputRuleManager;

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public ICalDbDataManager CalDbDataManager { get; set; }

        /// <param name="revitModelManager"></param>
        [ImportingConstructor]
        public ProjOutputDataService(IRevitModelManager revitModelManager)
        {
            // Logs the failure before throwing, so a composition error also shows up in the log.
            if (null == revitModelManager)
            {
                var ex = new ArgumentNullException("revitModelManager");
                LoggerService.Error(ex, ex.ParamName);
                throw ex;
            }
            // Both managers come from the same model manager, so rule reads and writes work on one
            // calculation database.
            this.GroupManager = revitModelManager.GetComponentGroupManager();
            this.CalDbDataManager = revitModelManager.GetCalDbDataManager();
        }

        #region 构件类型

        /// <summary>
        /// 根据类型获取构件类型
        /// </summary>
        /// <returns></returns>
        IList<string> GetComponentTypeNames(ComponentType componentType, bool isView)
        {
            // Maps each component type to its Name and keeps the order from GetComponentTypes.
            return GetComponentTypes(componentType, isView).Select(type => type.Name).ToList();
        }

        #endregion

        #region 计算规则
        private IList<ProjectOutputTreeNode> GetTreeDatasByType(bool isView)
        {
            return new List<ProjectOutputTreeNode>();
        }

        /// <summary>
        /// 获取项目规则
        /// </summary>
        /// <returns></returns>
        public IList<ProjectOutputTreeNode> GetTreeDatas(bool isView)
        {
            IList<ProjectOutputTreeNode> outputTree=new List<ProjectOutputTreeNode>();
            // Each node is cast and copied into a new list, so callers can change the result
            // without touching the source.
            var nodes = GetTreeDatasByType(isView).Select(ch => (ProjectOutputTreeNode)ch).ToList();

            foreach (var node in nodes)
            {
                outputTree.Add(node);
            }
            return outputTree;
        }
        #endregion
        #region private func
        /// <param name="componentType"></param>
        /// <param name="isView">是否可视化</param>
        /// <returns></returns>
        IList<ProjOutputFlexData> GetProjectCalculationRules(ComponentType componentType,
            string name, bool isView)
        {
            // Wraps the name in a NameSatisfyExpression, so the general overload below filters by
            // substring.
            return GetProjectCalculationRules(componentType,
                new NameSatisfyExpression { Name = name }, isView);
        }

        /// <param name="componentType"></param>
        /// <param name="expression"></param>
        /// <param name="isView"></param>
        /// <returns></returns>
        IList<ProjOutputFlexData> GetProjectCalculationRules(ComponentType componentType,
            ISatisfyExpression expression, bool isView)
        {
            IList<ProjOutputFlexData> projCalculationRules =
                new List<ProjOutputFlexData>();
            // Duplicate rules are dropped before their items are flattened, so a rule fetched
            // twice is not expanded twice.
            var typeRules = (from rule in CalDbDataManager.QuantitiesCombinationRules.Fetch()
                    select rule).Distinct();
            // With no rules there is nothing to flatten, so an empty list comes back.
            if (null == typeRules || 0 == typeRules.Count())
            {
                return projCalculationRules;
            }
            IList<QuantitiesCombinationItem> typeRuleItems =
                typeRules.GetAllQuantitiesCombinationItem();

            if (expression is NameSatisfyExpression)
            {
                // This is a case-sensitive substring test, so the name "Wall" keeps both "Wall"
                // and "WallFinish".
                var whereTypeRuleItems = from rule in typeRuleItems
                                         where rule.Name.Contains((expression as NameSatisfyExpression).Name)
                                         select rule;
                typeRuleItems = whereTypeRuleItems.ToList();
            }
            if (expression is RelationNameSatisfyExpression)
            {
                // For a relation expression, the siblings of the named item replace the list. If
                // there are none, the result is empty and not the unfiltered list.
                var siblings = typeRules.GetSibling(
                    (expression as RelationNameSatisfyExpression).Name);
                if (null == siblings || 0 == siblings.Count())
                {
                    return projCalculationRules;
                }
                typeRuleItems = siblings.ToList();
            }
            // A second Distinct removes items that repeat across rules or sibling sets.
            typeRuleItems = typeRuleItems.Distinct().ToList();
            int tempID = 0;
            foreach (var typeRuleItem in typeRuleItems)
            {
                // When not viewing, IDs are renumbered 1, 2, 3… in list order, so three items get
                // 1, 2 and 3 whatever their stored Ids are. When viewing, the stored Id is kept.
                var flexData = CreateReadOnly(false == isView ? ++tempID : typeRuleItem.Id,
                    typeRuleItem.Name, componentType, typeRuleItem.IsValid,
                    typeRuleItem.FloorDiffusionMode,
                    typeRuleItem.LayerSeparationMode, typeRuleItem.Value);

                projCalculationRules.Add(flexData);
            }
            return projCalculationRules;
        }
        #region 保存
        public void ClearData(bool isView)
        {
            // In view mode nothing is removed or saved.
            if (isView) return;
            ComponentType[] types = {
                                        ComponentType.COLUMN,
                                        ComponentType.WALL,
                                        ComponentType.BEAM,
                                        ComponentType.FLOOR,
                                        ComponentType.DUCT,
                                        ComponentType.PIPE,
                                        ComponentType.CABLETRAY
                                    };
            // Each of the seven types loses both its conversion items and its combination rules,
            // and then a single SaveChanges commits them all together.
            foreach (var type in types)
            {
                this.CalDbDataManager.ConversionItems.Remove(type);
                this.CalDbDataManager.QuantitiesCombinationRules.Remove(type);
            }
            this.CalDbDataManager.SaveChanges();
        }

        public void Save(ProjOutputFlexData flexData)
        {
            if (null == flexData) return;

            //更新规则

            var quantiesCombinationRules = CalDbDataManager.QuantitiesCombinationRules.Fetch();
            // Looks up the rule item by the flex data's Name, so a renamed entry is not matched.
            // The first match is the one that gets updated.
            var ruleItem = quantiesCombinationRules.FetchQuantitiesCombinationItem(flexData.Name).FirstOrDefault();
            // The flex data's Lawful flag is written to the item's IsValid field.
            ruleItem.IsValid = flexData.Lawful;
            ruleItem.FloorDiffusionMode = flexData.FloorDiffusionMode;
            ruleItem.LayerSeparationMode = flexData.LayerSeparationMode;
            ruleItem.Value = flexData.Value;

            //保存关联规则
            this.CalDbDataManager.SaveChanges();
        }

        /// <summary>
        /// A null list skips saving entirely. Otherwise every node is walked before one
        /// SaveChanges.
        /// </summary>
        public void Save(IList<ProjectOutputTreeNode> treeNodes)
        {
            if (null == treeNodes) return;
            foreach (var node in treeNodes)
            {
                Save(node);
            }
            //保存关联规则
            this.CalDbDataManager.SaveChanges();
        }

        void Save(ProjectOutputTreeNode treeNode)
        {
            if (null == treeNode) return;
            // Walks down the Children tree, casting each child. A child that fails the cast
            // becomes null and stops at the guard above.
            foreach (var node in treeNode.Children)
            {
                Save(node as ProjectOutputTreeNode);
            }
        }
        #endregion
        #endregion
        #region GetBasicConversion

        /// <summary>
        /// 查询构件规则中最大的ID
        /// </summary>
        /// <returns></returns>
        public int GetBasicConversionMaxId(ComponentType type, bool isView)
        {
            // Rules are matched by comparing the stored Type string with the enum's name.
            // Appending 0 stops Max from throwing on an empty sequence, so IDs {3, 7} give 7 and
            // no rules give 0.
            return this.CalDbDataManager.QuantitiesCombinationRules.Fetch().Where(x => x.Type==type.ToString()).Select(x => x.ID).Append(0).Max();
        }
        #endregion
    }
}
