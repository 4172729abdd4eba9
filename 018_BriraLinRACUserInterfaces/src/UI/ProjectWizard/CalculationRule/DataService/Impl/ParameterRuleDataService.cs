/*
 * Builds small-class tree nodes, leaving out Beam's small classes, and lists parameter rule rows
 * for them. Rows are read either from the in-memory items of CalRuleManage.PrmRule for a component
 * type or from the parameter rules stored through RMDataManage. Save and SaveNode write edited
 * rows into PrmRule only. ImportToProject deletes every stored parameter rule and component link
 * and rebuilds rules from project items. Unless issave is true, it then persists parameter rules
 * and calculation rule groups. ClearData empties both stored and in-memory parameter rule state
 * for each allowed type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Entity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.ComponentManager;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// Exported under the IParameterRuleDataService contract with NonShared policy, so each import
    /// receives its own instance with its own composed managers.
    /// </summary>
    [Export(typeof(IParameterRuleDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ParameterRuleDataService : IParameterRuleDataService
    {       
        /// <summary>
        /// The public setters let either MEF composition or a caller supply the managers, and every
        /// method below reads them directly.
        /// </summary>
        [Import]
        public IRevitModelManager RMDataManage { get; set; }
        [Import]
        public IRuleManager CalRuleManage { get; set; }
        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// When loadFromCurr is true, this paints blue each node that has a matching rule. A match
        /// is a stored, not-deleted parameter rule of the node's TypeID whose Name or BigClass
        /// equals the node name. When it is false, the nodes are returned unpainted.
        /// </summary>
        public IList<ParamTreeNode> GetComponentTreeDatas(bool loadFromCurr)
        {
            IList<ParamTreeNode> datas = CreateTreeNodes();
            if (loadFromCurr)
            {
                var source = from ch in datas
                             from item in this.GetRuleDatas(ch.TypeID, false)
                             where (item.OStatus != Mode.Delete) && (string.Equals(item.Name, ch.Name) || string.Equals(item.BigClass, ch.Name))
                             select ch;
                foreach (var node in source)
                {
                    node.BackColor = System.Windows.Media.Brushes.Blue;
                }
            }
            return datas;
        }

        private IList<ParamTreeNode> CreateTreeNodes()
        {
            // Small class names that appear among Beam's small-class nodes are left out. The cast
            // requires ComponentTypeUtil.SmallClass[ComponentType.Beam] to be a SelectableTreeNode
            // array, and the Beam name list is rebuilt for each candidate name.
            IList<ParamTreeNode> nodes = ComponentTypeUtil.LoadTreeNodes<ParamTreeNode>(
                from na in ComponentTypeUtil.GetSmallClasses()
                where (string.IsNullOrEmpty(na) == false) && !(from ch in ((SelectableTreeNode[])ComponentTypeUtil.SmallClass[ComponentType.Beam]) select ch.Name).Contains<string>(na)
                let na_result = ComponentTypeUtil.ConvertTo<ParamTreeNode>(new SelectableTreeNode
                {
                    Name = na,
                    ChildrenIsVisible = false
                })
                select na_result);
            return nodes;
        }

        /// <summary>
        /// Returns the distinct small classes of the type's parameter rule items whose Discern is
        /// not 1.
        /// </summary>
        private IList<string> GetRuleSmallClasses(ComponentType type)
        {
            return (from i in CalRuleManage.PrmRule[type].ParameterRuleItems.Values
                    where i.Discern != 1
                    select i.SmallClass).Distinct<string>().ToList<string>();
        }

        /// <summary>
        /// Returns a list holding smallClass once if any item with Discern other than 1 has that
        /// small class, and an empty list otherwise. For example, "B" with two matching items gives
        /// ["B"].
        /// </summary>
        private IList<string> GetRuleSmallClasses(ComponentType type, string smallClass)
        {
            return (from i in CalRuleManage.PrmRule[type].ParameterRuleItems.Values
                    where (i.Discern != 1) && (i.SmallClass == smallClass)
                    select i.SmallClass).Distinct<string>().ToList<string>();
        }

        /// <summary>
        /// The in-memory branch matches type, big class and small class exactly. The stored branch
        /// keeps a rule when its Name equals smallClass or its BigClass equals bigClass, so it can
        /// return rows of other small classes in the same big class.
        /// </summary>
        public IList<ParamRuleData> GetNodeToItems(ComponentType type, string bigClass, string smallClass, bool loadFromProject)
        {
            if (loadFromProject == false)
            {
                var list = new List<ParamRuleData>();
                foreach (KeyValuePair<int, ParameterRuleItem> e in CalRuleManage.PrmRule[type].ParameterRuleItems)
                {
                    string name = e.Value.Name;
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    // A name of the form "A-B:C" gives "C"; a name without a colon is used whole.
                    string[] infos = name.Split(':');
                    name = infos.Length == 1 ? infos[0] : infos[1];
                    if(e.Value.Discern != 1 && e.Value.ComponentType == type && e.Value.BigClass == bigClass && e.Value.SmallClass == smallClass)
                    {
                        list.Add(new ParamRuleData
                        {
                            FilterName = name,
                            BigClass = e.Value.BigClass,
                            ComponentType = e.Value.ComponentType,
                            SmallClass = e.Value.SmallClass
                        });
                    }
                }
                return list;
            }
            return (from item in this.GetRuleDatas(type, false)
                    where item.OStatus != Mode.Delete && ( item.Name == smallClass 
                    || item.BigClass == bigClass ) && item.ComponentType == type
                    select item as ParamRuleData).ToList<ParamRuleData>();
        }

        /// <summary>
        /// Here true reads the in-memory PrmRule items and false reads
        /// RMDataManage.GetProjectCalculateParameterRules. GetComponentTreeDatas and GetNodeToItems
        /// both call it with false.
        /// </summary>
        public IList<ParamRuleData> GetRuleDatas(ComponentType type, bool loadFromProject = true)
        {
            if (loadFromProject)
            {
                Dictionary<int, string> result = (from e in CalRuleManage.PrmRule[type].ParameterRuleItems
                                                  where e.Value.Discern != 1 && e.Value.ComponentType == type
                                                  select e).ToDictionary(
                    keySelector: e => e.Key,
                    elementSelector: e => e.Value.Name);

                // Each id is looked up again and refiltered by Discern and type, so the rows equal
                // one filtered pass. FilterName keeps the text after the first colon.
                return (from e in
                            (from e in result
                             let name = result[e.Key]
                             where string.IsNullOrEmpty(name) == false
                             let split = name.Split(':')
                             select new { Id = e.Key, Name = split.Length == 1 ? split[0] : split[1] })
                        let e2 = CalRuleManage.PrmRule[type].ParameterRuleItems[e.Id]
                        where e2.Discern != 1 && e2.ComponentType == type
                        select new ParamRuleData
                        {
                            FilterName = e.Name,
                            BigClass = e2.BigClass,
                            ComponentType = e2.ComponentType,
                            SmallClass = e2.SmallClass,
                        }).ToList<ParamRuleData>();
            }
            return RMDataManage.GetProjectCalculateParameterRules(type);
        }

        /// <summary>
        /// For each allowed type, this deletes the stored parameter rules and their component
        /// links, then empties the in-memory ParameterRules and RuleItemToParameterRules maps.
        /// </summary>
        public void ClearData()
        {
            foreach (ComponentType type in ComponentTypeUtil.GetAllowedComponent())
            {
                RMDataManage.DelCalculateParameterRules(type);
                RMDataManage.DelAllProjectParameterRuleComponents(type);
                CalRuleManage.PrmRule[type].ParameterRules.Clear();
                CalRuleManage.PrmRule[type].RuleItemToParameterRules.Clear();
            }
        }

        /// <summary>
        /// Only copies rows into the rule manager; nothing is persisted in this method.
        /// </summary>
        public void Save(IList<ParamTreeNode> list, bool replace)
        {
            foreach (ParamTreeNode node in list)
            {
                SaveNode(node, replace);
            }
        }

        private void SaveNode(ParamTreeNode node, bool replace)
        {
            // Rows are sorted by Name. Rows whose status is Mode.Null are skipped below, so only
            // inserted, updated or deleted rows reach the rule manager.
            IList<ParamRuleData> list = (from ch in node.Children.AsParallel<SelectableTreeNode>()
                                         where ch.Name != null
                                         orderby ch.Name
                                         select ch as ParamRuleData).ToList<ParamRuleData>();

            for (int i = 0; i < list.Count; i++)
            {
                ParamRuleData paraRule = list[i];
                if (paraRule.OStatus == Mode.Null)
                {
                    continue;
                }
                int id = -1;
                // The item name takes its big and small class from CalRuleManage.Rcoi's BCName and
                // SCName rather than from the row, then appends the row's Name. With BCName "A",
                // SCName "B" and Name "C", it is "A-B:C".
                string ruleItemName = CalRuleManage.Rcoi.BCName + "-" + CalRuleManage.Rcoi.SCName + ":" + paraRule.Name;
                bool ruleExists = false;
                // ParameterRules is scanned key by key for ParamId, and an Insert whose id is
                // already present is handled as an Update.
                foreach (int ruleParamId in CalRuleManage.PrmRule[node.TypeID].ParameterRules.AsParallel<KeyValuePair<int, int>>().Select(src => src.Key))
                {
                    if (ruleParamId == paraRule.ParamId)
                    {
                        ruleExists = true;
                        break;
                    }
                }
                if ((paraRule.OStatus == Mode.Insert) && !ruleExists)
                {
                    id = CalRuleManage.PrmRule[node.TypeID].AddParameterRule(node.TypeID, paraRule.ParamId, 1, paraRule.Name, 1, 0, ruleItemName, paraRule.CalculateType, paraRule.Props);
                }
                else if ((paraRule.OStatus == Mode.Update) || ((paraRule.OStatus == Mode.Insert) && ruleExists))
                {
                    ParameterRule ruleToUpdate = CalRuleManage.PrmRule[node.TypeID].ParameterRules[paraRule.ParamId];
                    ruleToUpdate.RuleName = paraRule.Name;
                    ruleToUpdate.GCRuleItemName = ruleItemName;
                    ruleToUpdate.ClearParameterRuleItems();
                    id = paraRule.ParamId;
                }
                // For a Delete row, id stays -1 and is still passed here. Every processed row is
                // reset to Mode.Null afterwards, whichever branch it took.
                CalRuleManage.PrmRule[node.TypeID].AddQtyRulesParameterRule(node.Id, paraRule.ComponentName, id);
                paraRule.OStatus = Mode.Null;
            }
        }

        /// <summary>
        /// Deletes every stored parameter rule and component link first. With issave false, rows
        /// whose RStatus is at or below Mode.Null are added under the first quantity rule item with
        /// the same ProjectComponentCalRuleID, and the result is persisted. With issave true, only
        /// Insert rows are added, and nothing is saved here.
        /// </summary>
        public void ImportToProject(IList<ProjectParameterRuleItem> proDedRules, bool issave)
        {
            RMDataManage.DelCalculateParameterRules();
            RMDataManage.DelAllProjectParameterRuleComponents();

            foreach (ProjectParameterRuleItem item in proDedRules)
            {
                ComponentType comType = ComponentTypeUtil.ConvertTo(item.GCRuleType);
                if (!issave)
                {
                    Mode rStatus = item.RStatus;
                    if (rStatus <= Mode.Null)
                    {
                        // First throws InvalidOperationException when no quantity rule item in
                        // PrmRule[comType] has the row's ProjectComponentCalRuleID, which stops
                        // the import.
                        CalRuleManage.PrmRule[comType].AddParameterRule(comType, item.RuleItemID, 1, item.RuleName, (from i in CalRuleManage.PrmRule[comType].QuantityRuleItems
                                                                                                              where i.Value.ProjectComponentCalRuleID == item.ProjectComponentCalRuleID
                                                                                                          select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id,
                                                                                                          0, item.GCRuleItemName, item.CalType, item.CalValues);
                    }
                    else if ((item.RStatus == Mode.Null) && CalRuleManage.PrmRule[comType].ParameterRuleItems.ContainsKey(item.RuleItemID))
                    {
                        int qId = (from i in CalRuleManage.PrmRule[comType].QuantityRuleItems
                                   where i.Value.ProjectComponentCalRuleID == item.ProjectComponentCalRuleID
                                   select i).First().Value.Id;
                        if (!issave)
                        {
                            CalRuleManage.PrmRule[comType].AddParameterRule(comType, item.RuleItemID, 1, item.RuleName, qId, 0, item.GCRuleItemName, item.CalType, item.CalValues);
                        }
                        CalRuleManage.PrmRule[comType].AddQtyRulesParameterRule(qId, item.ComponentName, item.RuleItemID);
                    }
                }
                else if (item.RStatus == Mode.Insert)
                {
                    CalRuleManage.PrmRule[comType].AddParameterRule(comType, item.RuleItemID, 1, item.RuleName, (from i in CalRuleManage.PrmRule[comType].QuantityRuleItems
                                                                                                          where i.Value.ProjectComponentCalRuleID == item.ProjectComponentCalRuleID
                                                                                                          select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id,
                                                                                                          0, item.GCRuleItemName, item.CalType, item.CalValues);
                }
            }
            // Parameter rules and groups are persisted only when issave is false. The groups go
            // through ComponentTypeUtil.Invoke by method name, as in the deduction service's Save.
            if (!issave)
            {
                RMDataManage.SaveCalculateParameterRules();
                object[] args = new object[] { CalRuleManage.Groups };
                ComponentTypeUtil.Invoke(RMDataManage, "SaveCalculateRuleGroups", args);
            }
        }
    }
}
