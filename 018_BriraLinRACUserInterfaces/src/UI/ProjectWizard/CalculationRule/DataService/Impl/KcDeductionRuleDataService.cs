/*
 * Maps rule data onto big-class tree nodes and their deduction rule rows, and writes edits back
 * into the rule manager. Rows are read either from the in-memory quantity rule items in
 * CalRuleManage.QtyRule or from the deduction rules stored through RMDataManage, chosen by a
 * boolean flag. SaveNode and ImportToProject write into CalRuleManage.QtyRule, keyed by component
 * type. Save or ImportToProject can then persist the deduction rules, their relationships and the
 * calculation rule groups through RMDataManage. ClearData and ImportToProject delete stored rules
 * before anything else, so what is saved afterwards comes from the in-memory state.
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
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// 加工程序-构件扣除规则数据服务
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Kc", typeof(IDeductionRuleDataService))]
    public partial class KcDeductionRuleDataService : IDeductionRuleDataService
    {
        /// <summary>
        /// MEF composition fills these because of the Import attribute, and the private setters
        /// keep callers from replacing them. Every method below reads them directly, so composition
        /// must finish first.
        /// </summary>
        [Import]
        public IRevitModelManager RMDataManage { get; private set; }
        [Import]
        public IRuleManager CalRuleManage { get; private set; }
        [Import]
        public IComponentGroupManager GroupManager { get; private set; }

        /// <summary>
        /// Builds a fresh node list on each call. When loadFromProject is true, it paints blue
        /// every node that has a matching rule. A match is a stored, not-deleted deduction rule of
        /// the node's TypeID whose name matches the node name through NameIsEqual. A node matched
        /// by several rules is yielded several times, which only repeats the same colour
        /// assignment.
        /// </summary>
        public IList<DedTreeNode> GetComponentTreeDatas(bool loadFromProject=true)
        {
            IList<DedTreeNode> datas = CreateTreeNodes();
            if (loadFromProject)
            {
                var source = from ch in datas
                             from item in GetRuleDatas(ch.TypeID, false)
                             where (item.OStatus != Mode.Delete) && item.NameIsEqual(ch.NodeName)
                             select ch;
                foreach (var ch in source)
                {
                    ch.BackColor = System.Windows.Media.Brushes.Blue;
                }
            }
            return datas;
        }

        private IList<DedTreeNode> CreateTreeNodes()
        {
            // Each non-empty big class name becomes a collapsed SelectableTreeNode, which is
            // converted to DedTreeNode before LoadTreeNodes assembles the list. Null and empty
            // names are dropped.
            IList<DedTreeNode> nodes = ComponentTypeUtil.LoadTreeNodes<DedTreeNode>(
                from na in ComponentTypeUtil.GetBigClasses()
                where string.IsNullOrEmpty(na) == false
                let na_result = ComponentTypeUtil.ConvertTo<DedTreeNode>
                (new SelectableTreeNode { Name = na, ChildrenIsVisible = false })
                select na_result);
            return nodes;
        }

        /// <summary>
        /// With loadFromProject false, rows come from the in-memory quantity rule items; otherwise
        /// they come from the stored rules returned by GetRuleDatas(type, false). Both paths keep
        /// only rows whose type, big class and small class all equal the arguments.
        /// </summary>
        public IList<DeductionRuleData> GetNodeToItems(ComponentType type, string bigClass, string smallClass, bool loadFromProject= true)
        {
            if(loadFromProject==false)
            {
                var list = new List<DeductionRuleData>();
                foreach (KeyValuePair<int, QuantityRuleItem> e in CalRuleManage.QtyRule[type].QuantityRuleItems)
                {
                    string name = e.Value.Name;

                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    // The display name is the text after the first colon when a colon exists. For
                    // example, "A-B:C" gives "C", "A:B:C" gives "B", and a name with no colon is
                    // used whole.
                    string[] infos = name.Split(':');
                    name = infos.Length == 1 ? infos[0] : infos[1];
                    // Items whose Discern equals 1 are excluded here, as in GetRuleDatas and the
                    // two private class queries.
                    if (e.Value.Discern != 1 && e.Value.ComponentType == type && e.Value.BigClass == bigClass && e.Value.SmallClass == smallClass)
                    {
                        list.Add(new DeductionRuleData
                        {
                            FilterName = name,
                            BigClass = e.Value.BigClass,
                            ComponentType = e.Value.ComponentType,
                            SmallClass = e.Value.SmallClass,
                        });
                    }
                }
                return list;
            }

            // Big class, small class and type are compared here.
            return (from item in GetRuleDatas(type, false)
                    where item.OStatus != Mode.Delete && item.BigClass == bigClass && item.SmallClass == smallClass && item.ComponentType == type
                    select item).ToList<DeductionRuleData>();
        }

        /// <summary>
        /// When loadFromCurrenct is true, this projects the type's in-memory quantity rule items
        /// into DeductionRuleData. When it is false, it returns the stored deduction rules from
        /// RMDataManage, which is what GetComponentTreeDatas and GetNodeToItems request.
        /// </summary>
        public IList<DeductionRuleData> GetRuleDatas(ComponentType type, bool loadFromCurrenct = true)
        {
            if (loadFromCurrenct)
            {
                // The dictionary maps item id to raw name. The outer query then reloads each item
                // by id and applies the same Discern and type filter again, so the rows equal one
                // filtered pass over the items.
                Dictionary<int, string> result = (from e in CalRuleManage.QtyRule[type].QuantityRuleItems
                                                  where e.Value.Discern != 1 && e.Value.ComponentType == type
                                                  select e).ToDictionary(
                    keySelector: e => e.Key,
                    elementSelector: e => e.Value.Name);

                return (from e in
                            (from e in result
                             let name = result[e.Key]
                             where string.IsNullOrEmpty(name) == false
                             let sss = name.Split(':')
                             select new { Id = e.Key, Name = sss.Length == 1 ? sss[0] : sss[1] })
                        let e2 = CalRuleManage.QtyRule[type].QuantityRuleItems[e.Id]
                        where e2.Discern != 1 && e2.ComponentType == type
                        select new DeductionRuleData
                        {
                            // FilterName takes the text after the first colon, split the same way
                            // as in GetNodeToItems. Items with a null or empty name produce no
                            // row.
                            FilterName = e.Name,
                            BigClass = e2.BigClass,
                            ComponentType = e2.ComponentType,
                            SmallClass = e2.SmallClass,
                        }).ToList<DeductionRuleData>();
            }
            return RMDataManage.GetDeductionRules(type);
        }

        #region Private methods
        /// <summary>
        /// Returns each distinct big class among the type's items whose Discern is not 1, in
        /// first-seen order.
        /// </summary>
        private IList<string> GetRuleBigClasses(ComponentType type)
        {
            return CalRuleManage.QtyRule[type].QuantityRuleItems.Values.Where(i => i.Discern != 1).Select(i => i.BigClass).Distinct().ToList();
        }

        /// <summary>
        /// Returns the distinct small classes under the given big class, using the same Discern
        /// filter.
        /// </summary>
        private IList<string> GetRuleSmallClasses(ComponentType type, string bigClass)
        {
            return CalRuleManage.QtyRule[type].QuantityRuleItems.Values.Where(i => i.Discern != 1 && i.BigClass == bigClass).Select(i => i.SmallClass).Distinct().ToList<string>();
        }
        #endregion

        /// <summary>
        /// For every allowed component type, this deletes the stored deduction rules and their
        /// references and clears the reference data on each quantity rule item. It then empties the
        /// in-memory DeductionRules dictionary, so stored and in-memory state are both emptied type
        /// by type.
        /// </summary>
        public void ClearData()
        {
            foreach (ComponentType type in ComponentTypeUtil.GetAllowedComponent())
            {
                RMDataManage.DeleteDeductionRule(type);
                RMDataManage.DeleteDeductionRuleRef(type);
                foreach (KeyValuePair<int, QuantityRuleItem> item in CalRuleManage.QtyRule[type].QuantityRuleItems)
                {
                    item.Value.ClearDeductionRuleRef();
                }
                QuantityRule manager = CalRuleManage.QtyRule[type];
                manager.DeductionRules.Clear();
            }
        }

        /// <summary>
        /// Copies every node's rows into the rule manager first. With issave true, it then persists
        /// deduction rules, relationships and groups in that order; with issave false, the changes
        /// stay only in memory.
        /// </summary>
        public void Save(IList<DedTreeNode> list, bool issave=true)
        {
            foreach (DedTreeNode node in list)
            {
                SaveNode(node);
            }
            if(issave)
            {
                RMDataManage.SaveDeductionRules();
                RMDataManage.SaveDeductionRuleRelationships();
                object[] args = new object[] { CalRuleManage.Groups };
                // The groups are saved by passing the method name and CalRuleManage.Groups to
                // ComponentTypeUtil.Invoke against RMDataManage.
                ComponentTypeUtil.Invoke(RMDataManage, "SaveCalculateRuleGroups", args);
            }
        }

        private void SaveNode(DedTreeNode node)
        {
            // Children with a null Name are skipped. The rest are sorted by the child objects
            // themselves, which requires them to be comparable, and are cast to DeductionRuleData
            // with as.
            IList<DeductionRuleData> list = (from ch in node.Children.AsParallel<SelectableTreeNode>()
                                             where ch.Name != null
                                             orderby ch
                                             select ch as DeductionRuleData).ToList<DeductionRuleData>();
            foreach (DeductionRuleData dedRule in list)
            {
                // References are registered only when ReferenceRules has at least one entry; a
                // null or empty array adds nothing.
                if ((dedRule.ReferenceRules != null) && (dedRule.ReferenceRules.Length > 0))
                {
                    CalRuleManage.QtyRule[node.TypeID].AddRuleDeductionRuleRef(dedRule.ReferenceType, dedRule.ReferenceRules, dedRule.ReferenceDeditems);
                }
                int id = -1;
                // For BigClass "A", SmallClass "B" and FilterName "C", this gives "A-B:C". The '-'
                // and ':' are char literals appended to strings, so they concatenate as text.
                string ruleItemName = dedRule.BigClass + '-' + dedRule.SmallClass + ':' + dedRule.FilterName;
                // The id is checked within this node's type, so an Insert whose id already
                // exists there is handled as an Update.
                bool ruleExists = CalRuleManage.QtyRule[node.TypeID].DeductionRules.ContainsKey(dedRule.DedId);
                if (dedRule.OStatus == Mode.Insert && !ruleExists)
                {
                    // A new rule takes the id returned by AddDeductionRule, and its row status is
                    // reset to Mode.Null.
                    id = CalRuleManage.QtyRule[node.TypeID].AddDeductionRule(node.TypeID, dedRule.DedId, 1, dedRule.FilterName, 1, 0, ruleItemName, 1);
                    dedRule.OStatus = Mode.Null;
                }
                else if (dedRule.OStatus == Mode.Update || ((dedRule.OStatus == Mode.Insert) && ruleExists))
                {
                    // This indexes the node's own type, the same type used in the existence check.
                    var dedruleitem = CalRuleManage.QtyRule[node.TypeID].DeductionRules[dedRule.DedId];
                    dedruleitem.RuleName = dedRule.FilterName;
                    dedruleitem.GCRuleItemName = ruleItemName;
                    dedruleitem.ClearDeductionRuleItems();
                    dedRule.OStatus = Mode.Null;
                    id = dedRule.DedId;
                }
                // For statuses other than Insert and Update, id stays -1 and is still passed here,
                // together with the node's ID and the row's ComponentName.
                CalRuleManage.QtyRule[node.TypeID].AddQtyRulesDeductionRule(node.ID, dedRule.ComponentName, id);
            }
        }

        /// <summary>
        /// Deletes every stored deduction rule and reference, then rebuilds in-memory deduction
        /// rules from the project rows. With o left at Mode.Null, each row is added, linked and
        /// given references according to its RStatus, and the result is persisted at the end. With
        /// any other o, only rows whose RStatus equals o are added, without links or references,
        /// and nothing is saved.
        /// </summary>
        public void ImportToProject(IList<ProjectDeductionRule> proDedRules, Mode o=Mode.Null)
        {
            RMDataManage.DeleteDeductionRule();
            RMDataManage.DeleteDeductionRuleRef();
            // Maps a deduction id to the Item2 of a pair whose Item1 equals it, taken from some
            // group's DefinedDedRules. It returns 0 when no group defines the id, and the query
            // runs in parallel over all groups.
            Func<int, int> func_dedid = dedId => (from cal in CalRuleManage.Groups.Values.AsParallel()
                                                  from def in cal.DefinedDedRules.AsParallel<Tuple<int, int>>()
                                                  where def.Item1 == dedId
                                                  select def.Item2).FirstOrDefault<int>();
            foreach (ProjectDeductionRule rule in proDedRules)
            {
                ComponentType comType = ComponentTypeUtil.ConvertTo(rule.ComponentType);
                if (o == Mode.Null)
                {
                    Mode rStatus = rule.RStatus;
                    if (rStatus <= Mode.Null)
                    {
                        // The parent is the first quantity rule item whose
                        // ProjectComponentCalRuleID equals the row's. First throws
                        // InvalidOperationException when no item matches, which ends the whole
                        // import.
                        CalRuleManage.QtyRule[comType].AddDeductionRule(comType, rule.DedId, 1, rule.RuleName, (from i in CalRuleManage.QtyRule[comType].QuantityRuleItems
                                                                                                        where i.Value.ProjectComponentCalRuleID == rule.ProjectComponentCalRuleID
                                                                                                        select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id, 0, rule.GCRuleItemName, rule.Quantity);
                    }
                    else
                    {
                        // A row whose status is above Mode.Null is also linked to its parent
                        // quantity item by component name. When Quantity is positive, it also gets
                        // references built from the items of the rule just added.
                        int pId = (from i in CalRuleManage.QtyRule[comType].QuantityRuleItems
                                   where i.Value.ProjectComponentCalRuleID == rule.ProjectComponentCalRuleID
                                   select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id;
                        // o is already Mode.Null in this branch, so the rule is always added
                        // before it is linked.
                        if (o == Mode.Null)
                        {
                            CalRuleManage.QtyRule[comType].AddDeductionRule(comType, rule.DedId, 1, rule.RuleName, pId, 0, rule.GCRuleItemName, rule.Quantity);
                        }
                        CalRuleManage.QtyRule[comType].AddQtyRulesDeductionRule(pId, rule.ComponentName, rule.DedId);
                        if (rule.Quantity > 0)
                        {
                            // The rule is read back under rule.DedId, the id just passed to
                            // AddDeductionRule. Each of its items becomes a reference from the
                            // parent quantity item to the group-mapped id of RefRuleId, which is 0
                            // when func_dedid finds no pair.
                            var dedrule = CalRuleManage.QtyRule[comType].DeductionRules[rule.DedId];
                            foreach (var dedruleitem in dedrule.DeductionRuleItems)
                            {
                                CalRuleManage.QtyRule[comType].AddDeductionRuleRef((from i in CalRuleManage.QtyRule[comType].QuantityRuleItems
                                                                            where i.Value.ProjectComponentCalRuleID == rule.ProjectComponentCalRuleID
                                                                            select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id, func_dedid(dedruleitem.RefRuleId), dedruleitem.RefDeditemId);
                            }
                        }
                    }
                }
                else if (o == rule.RStatus)
                {
                    CalRuleManage.QtyRule[comType].AddDeductionRule(comType, rule.DedId, 1, rule.RuleName, (from i in CalRuleManage.QtyRule[comType].QuantityRuleItems
                                                                                                    where i.Value.ProjectComponentCalRuleID == rule.ProjectComponentCalRuleID
                                                                                                    select i).First<KeyValuePair<int, QuantityRuleItem>>().Value.Id, 0, rule.GCRuleItemName, rule.Quantity);
                }
            }
            // Saving happens only in the o == Mode.Null case, in the same order as Save: rules,
            // relationships, then groups.
            if (o == Mode.Null)
            {
                RMDataManage.SaveDeductionRules();
                RMDataManage.SaveDeductionRuleRelationships();
                object[] args = new object[] { CalRuleManage.Groups };
                ComponentTypeUtil.Invoke(RMDataManage, "SaveCalculateRuleGroups", args);
            }
        }

        /// <summary>
        /// Reports whether the in-memory DeductionRules of any allowed component type holds dedId.
        /// An id found under a different type than the caller's still counts.
        /// </summary>
        private bool DeductionRuleExists(int dedId)
        {
            foreach (ComponentType type in ComponentTypeUtil.GetAllowedComponent())
            {
                if (CalRuleManage.QtyRule[type].DeductionRules.ContainsKey(dedId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
