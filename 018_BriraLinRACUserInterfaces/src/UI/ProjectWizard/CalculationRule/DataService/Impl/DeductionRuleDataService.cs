/*
 * Serves deduction-rule data to the project wizard's calculation-rule screens through MEF, using
 * three imported managers: Revit models, the rule, item, node and expression stores, and the
 * component group tree. The read methods join stored rules with their items by RuleId. They build
 * a key for each item of the form "Level1|Level2|Level3|UnitName", leaving out null parts. They
 * then group the items into one DeductionRuleData per rule, either matched against filtered Revit
 * models or unfiltered. Save turns the user's selected tree nodes into parsed expressions and
 * components, and asks before overwriting rules that match stored ones. ImportToProject finds or
 * adds rules by name and builds their items through GetDedRuleItem and its numbering helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Assembly;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.ExtensionService.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// 工程扣减规则服务
    /// </summary>
    [Export("Qd_De", typeof(IDeductionRuleDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeductionRuleDataService : IDeductionRuleDataService
    {
        /// <summary>
        /// These backing fields are set by MEF through the private setters of the imported
        /// properties below, so every method here needs the part to be composed first.
        /// </summary>
        private IRevitModelManager mDataManage;
        private IRuleManager mDeManage;
        private IComponentGroupManager mGroupManage;
        [Import]
        public IRevitModelManager RMDataManage
        {
            get { return mDataManage; }
            private set { mDataManage = value; }
        }
        [Import]
        public IRuleManager CalRuleManage
        {
            get { return mDeManage; }
            private set { mDeManage = value; }
        }
        [Import]
        public IComponentGroupManager GroupManager
        {
            get { return mGroupManage; }
            private set { mGroupManage = value; }
        }
        /// <summary>
        /// 获取构件分组树(根节点数据)
        /// 第一级，用户在界面上配置(在界面上跟据用户配置去获取后继所有级节点)
        /// </summary>
        private IList<DedTreeNode> GetComponentTreeDatas()
        {
            // Blocks on the async group-tree call and keeps only nodes flagged IsShow. The cast
            // requires every shown node to be a ComponentTypeSelectableTreeNode; any other node
            // type throws InvalidCastException.
            var tmReslove = GroupManager.GetGroupTreeNodesAsync()
                      .Result.Where(ch => ch.IsShow).
                      Select(ch => new DedTreeNode((ComponentTypeSelectableTreeNode)ch)).
                      ToList();
            // ToList produces a List<DedTreeNode>, which implements IList<DedTreeNode>, so this
            // as-cast yields the list itself.
            return tmReslove as IList<DedTreeNode>;
        }
        /// <summary>
        /// 获取构件分组树
        /// </summary>
        public IList<DedTreeNode> GetComponentTreeDatas(bool refresh)
        {
            // Builds a new list from the group manager on every call.
            return GetComponentTreeDatas();
        }
        /// <summary>
        /// 根据构件类型id获取扣减规则
        /// </summary>
        public IList<DeductionRuleData> GetNodeToItems(ComponentType componentType, string tsFilter, string tsArtifacts, bool needUnitNameApply = false)
        {
            // Filters below stay lazy over this sequence until remodelIncludes materialises the
            // ids.
            var remodels = RMDataManage.RvtModelRDS.GetRevitModels().AsEnumerable();
            // ComponentType.Unknown applies no type filter, so models of every type are
            // considered.
            if (componentType != ComponentType.Unknown)
            {
                remodels = remodels.Where(ch => ch.ComponentType == (int)componentType);
            }
            var masks = new List<string>();
            var sjchores = new List<string>();
            // Masks and node codes are only collected when a specific filter is chosen. With "全部"
            // both lists stay empty, so no rule item can become Valuable. Every rule is then
            // returned with empty Names and records, and the blank entry at the end is skipped.
            if (tsFilter != "全部")
            {
                remodels = remodels.Where(ch => ch.Description == tsFilter);
                // Each key joins the non-null levels, each followed by '|', then the unit name.
                // For example, Level1 "A", Level2 null, Level3 "C" and unit "m" give "A|C|m"; an
                // empty unit gives "A|C|".
                masks.AddRange(remodels.Select(ch => (ch.Level1 != null ? ch.Level1 + "|" : "") +
                    (ch.Level2 != null ? ch.Level2 + "|" : "") +
                    (ch.Level3 != null ? ch.Level3 + "|" : "") +
                    (string.IsNullOrEmpty(ch.UnitName) ? "" : ch.UnitName)).Distinct());
                // D_NodeCode values feed only the blank "unused elements" entry appended after the
                // grouping.
                sjchores.AddRange(remodels.Select(p => p.D_NodeCode).Distinct().ToList());
            }
            var remodelIncludes = remodels.Select(p => p.Id).ToList();
            //输入关键字查询
            if (!string.IsNullOrEmpty(tsArtifacts))
            {
                // The keyword is matched against the decimal text of each id, so "12" keeps ids
                // 12, 120 and 312. Masks are matched only on their last segment, the unit name,
                // and node codes on their whole text.
                remodelIncludes = remodelIncludes.Where(ch => ch.ToString().Contains(tsArtifacts.Trim())).ToList();
                masks = masks.Where(ch => ch.Split('|').Last().Contains(tsArtifacts.Trim())).ToList();
                sjchores = sjchores.Where(ch => ch.Contains(tsArtifacts.Trim())).ToList();
            }

            // Loads every stored deduction rule item; each value's RuleId attaches it to its rule
            // in the queries below.
            var ruleItemDicT = CalRuleManage.RuleItemRDS.GetDedcutionRuleItems();
            #region 建立可能的规则名称
            // Levels and units are parallel lists filled from the masks. A rule item later counts
            // as Valuable when its level prefix is somewhere in levels and its unit is somewhere
            // in units, each checked on its own rather than as a pair from the same mask.
            var levels = new List<string>();
            var units = new List<string>();
            foreach (var elem in masks)
            {
                var words = elem.Split('|');
                // Everything before the last '|' is the level prefix with its trailing '|', so
                // "A|C|m" gives level "A|C|" and unit "m".
                var level = string.Format("{0}", string.Concat(words.Take(words.Length - 1).Select(w => w + "|")));
                // A mask without a unit, such as "A|", splits into "A" and "", so its level is
                // "A|" and its unit is the empty string.
                levels.Add(level);
                units.Add(words.Last());
            }
            #endregion
            // Lazy query: RuleItems rescans the whole item dictionary for each rule every time
            // allrules is enumerated, which happens both for chores and for ruleLogs.
            var allrules = from rule in CalRuleManage.DedRuleRDS.GetDedcutionRules()[componentType]
                           select new
                           {
                               Rule = rule,
                               RuleItems = from i in ruleItemDicT
                                           where i.Value.RuleId == rule.Key
                                           select i.Value
                           };
            var filterblanks = false;
            // Collects the IdReference of every item of every rule of this component type.
            var chores = allrules.SelectMany(r => from n in r.RuleItems
                                                  select n.IdReference).ToList();
            var choreIdLists = new List<string>();
            if (chores.Count > 0)
            {
                // An item referencing id 0 sets filterblanks, which decides whether the blank
                // entry is added after the grouping.
                filterblanks = chores.Contains(0);
                chores.Remove(0);
                // Each component id list is a '$'-delimited string; the record query below
                // searches it for "$itemId$" and reads the id after the first '$'.
                choreIdLists = CalRuleManage.NodeRepository.Nodes.Where(p => chores.Contains(p.Key))
                    .Select(p => p.Value.components_id_list).ToList();
            }

            #region 筛选出模型元素关联的规则
            // Flattens each rule into one record per rule item. Name uses the same key format as
            // the masks. Valuable tests the item's level prefix against levels and its unit (null
            // read as "") against units. IsModeID is true only when the item has no level and no
            // unit at all.
            var ruleLogs = (from rule in allrules
                            let ruleId = rule.Rule.Key
                            let ruleName = rule.Rule.Value.Name ?? ""
                            select new
                            {
                                Rule = rule.Rule.Key,
                                Fingerprints = from i in rule.RuleItems
                                               let name = (i.Level1 != null ? i.Level1 + "|" : "") +
                                                (i.Level2 != null ? i.Level2 + "|" : "") +
                                                (i.Level3 != null ? i.Level3 + "|" : "") +
                                                (string.IsNullOrEmpty(i.UnitName) ? "" : i.UnitName)
                                               let valuable = levels.Contains(
                                                   (i.Level1 != null ? i.Level1 + "|" : "") +
                                                   (i.Level2 != null ? i.Level2 + "|" : "") +
                                                   (i.Level3 != null ? i.Level3 + "|" : "")) &&
                                                   units.Contains(i.UnitName ?? "")
                                               select new
                                               {
                                                   RuleId = ruleId,
                                                   RuleName = ruleName,
                                                   Name = name,
                                                   Valuable = valuable,
                                                   ItemId = i.Id,//关联构件
                                                   IdReference = i.IdReference,
                                                   IsModeID = !(i.Level1 != null || i.Level2 != null || i.Level3 != null
                                                   || !string.IsNullOrEmpty(i.UnitName)),
                                                   ExpressionName = i.ExpressionName
                                               }
                            }).SelectMany(p => p.Fingerprints);
            #endregion
            #region 筛选出工程扣减项目
            // Groups the item records back by rule id and name. A rule appears only if it has at
            // least one item, and it keeps its entry even when none of its items are Valuable.
            var result = (from rule in ruleLogs
                          group rule by new
                          { rule.RuleId, rule.RuleName }
                              into g
                              select new DeductionRuleData
                              {
                                  // Names holds the distinct keys of Valuable items. For records,
                                  // each Valuable item is looked up in every component id list
                                  // containing "$" + ItemId + "$", and the first id of that list
                                  // is parsed. For example, item 5 and list "$17$5$" give id 17,
                                  // and a record is produced only if 17 survived the model and
                                  // keyword filters.
                                  RuleId = g.Key.RuleId,
                                  RuleName = g.Key.RuleName,
                                  Names = (from log in g.Where(l => l.Valuable)
                                           group log by log.Name
                                               into g1
                                               select g1.Key).ToList(),
                                  //after calculating
                                  RuleExecutionRecord = (from log in g.Where(l => l.Valuable)
                                                         let objectIds = from p in choreIdLists
                                                                         where p.Contains("$" + log.ItemId + "$")
                                                                         select p
                                                         from oid in objectIds
                                                         let objid = int.Parse(oid.Split('$')[1])
                                                         from ide in remodelIncludes
                                                         where ide == objid
                                                         select new DeductionRuleRecord(){ TekId = ide, DedItemId = log.ItemId, DedId = log.RuleId }).ToList(),
                              }).ToList();
            #endregion
            // Needs both an item referencing id 0 and at least one collected node code, which in
            // turn needs a specific filter.
            if (filterblanks && sjchores.Count > 0)
            {
                var blank = new DeductionRuleData();
                var blankNames = new List<string>();
                foreach (var item in sjchores)
                {
                    foreach (var mask in masks)
                    {
                        // Pairs every node code with every mask, for example masks ["A|m"] and
                        // codes ["N1","N2"] give "A|m$N1" and "A|m$N2". The blank entry keeps
                        // RuleId at its default.
                        blankNames.Add(mask + "$" + item);
                    }
                }
                blank.Names = blankNames;
                blank.RuleName = "套内未利用图元";
                blank.RuleExecutionRecord = new List<DeductionRuleRecord>();
                result.Add(blank);
            }
            return result;
        }
        /// <summary>
        /// 获取工程扣减规则
        /// </summary>
        public IList<DeductionRuleData> GetRuleDatas(ComponentType componentType, bool needUnitNameApply = false)
        {
            var its = new List<DeductionRuleData>();
            // Unlike GetNodeToItems, no models are consulted here: every item of every rule of the
            // type is treated as Valuable.
            var ruleItemDicT = CalRuleManage.RuleItemRDS.GetDedcutionRuleItems();
            var allrules = from rule in CalRuleManage.DedRuleRDS.GetDedcutionRules()[componentType]
                           select new
                           {
                               Rule = rule,
                               RuleItems = from i in ruleItemDicT
                                           where i.Value.RuleId == rule.Key
                                           select i.Value
                           };
            #region 筛选出模型元素全部规则
            // Same per-item flattening as in GetNodeToItems, but Valuable is fixed to true, so
            // each item's key counts.
            var ruleLogs = (from rule in allrules
                            let ruleId = rule.Rule.Key
                            let ruleName = rule.Rule.Value.Name ?? ""
                            select new
                            {
                                Rule = rule.Rule.Key,
                                Fingerprints = from i in rule.RuleItems
                                               let name = (i.Level1 != null ? i.Level1 + "|" : "") +
                                                (i.Level2 != null ? i.Level2 + "|" : "") +
                                                (i.Level3 != null ? i.Level3 + "|" : "") +
                                                (string.IsNullOrEmpty(i.UnitName) ? "" : i.UnitName)
                                               let valuable = true
                                               select new
                                               {
                                                   RuleId = ruleId,
                                                   RuleName = ruleName,
                                                   Name = name,
                                                   Valuable = valuable,
                                                   ItemId = i.Id,
                                                   IdReference = i.IdReference,
                                                   ExpressionName = i.ExpressionName
                                               }
                            }).SelectMany(p => p.Fingerprints);

            #endregion
            // One entry per rule that has at least one item; Names are the distinct keys of its
            // items.
            var resultRuleLogs = from rule in ruleLogs
                                 group rule by new { rule.RuleId, rule.RuleName } into g
                                 select new DeductionRuleData
                                 {
                                     // DisplayAsExp is true whenever the rule has any item.
                                     // RuleExecutionRecord holds one record per distinct key.
                                     // ExpString joins "Id = <IdReference>" for each item with
                                     // that key, adding the node name when a node with that id
                                     // exists. DedItemId and DedId come from the first item with
                                     // the key.
                                     RuleId = g.Key.RuleId,
                                     RuleName = g.Key.RuleName,
                                     Names = (from log in g.Where(l => l.Valuable)
                                              group log by log.Name into g1
                                              select g1.Key).ToList(),
                                     DisplayAsExp = (from log in g.Where(l => l.Valuable)
                                                     group log by log.Name into g1
                                                     select g1.Key).Any(),
                                     RuleExecutionRecord = (from log in g.Where(l => l.Valuable)
                                                            group log by log.Name into g1
                                                            select new DeductionRuleRecord
                                                            {
                                                                // TekId 0 marks these records as not tied to any
                                                                // model.
                                                                TekId = 0,
                                                                ExpString = "表达式来源 : " + string.Join(",", from d in g1
                                                                                                           let name = CalRuleManage.NodeRepository.Nodes.Where(n => n.Key == d.IdReference).Select(n => n.Value.name).FirstOrDefault()
                                                                                                           select "Id = " + d.IdReference + " " + (!string.IsNullOrEmpty(name)
                                                                                                          ? "名称 : " + name : "")),
                                                                Describe = g1.Key,
                                                                DisplayAsExp = (from log in g.Where(l => l.Valuable)
                                                                                group log by log.Name into g2
                                                                                select g1.Key).Any(),
                                                                DedItemId = g1.First().ItemId,
                                                                DedId = g1.First().RuleId
                                                            }).ToList()
                                 };
            var result = resultRuleLogs.ToList();
            // Entries with DisplayAsExp false sort first, then ascending RuleId within each group.
            // For example, rule 5 (false), rule 2 (true) and rule 3 (false) sort as 3, 5, 2.
            result.Sort((x, y) =>
                x.DisplayAsExp == y.DisplayAsExp ? x.RuleId - y.RuleId :
                x.DisplayAsExp == true ? 1 : -1);
            return result;
        }
        /// <summary>
        /// 保存工程扣减规则到化境
        /// </summary>
        public void Save(IList<DedTreeNode> datas, bool checkname/*是否检查重名*/)
        {

            #region 校验规则是否重复(step1.1 load rule log from dict[ruleItemDicT])

            // Rules of every component type are loaded here, so the name check spans the whole
            // project.
            var ruleItemDicT = CalRuleManage.RuleItemRDS.GetDedcutionRuleItems();
            var allrules = from rule in CalRuleManage.DedRuleRDS.GetDedcutionRules().SelectMany(p => p.Value)
                           select new
                           {
                               Rule = rule,
                               RuleItems = from i in ruleItemDicT
                                           where i.Value.RuleId == rule.Key
                                           select i.Value
                           };
            #endregion

            #region 筛选出模型元素关联的规则step1.3

            // An item counts as Valuable here only when it references a positive id.
            var ruleLogs = (from rule in allrules
                            let ruleId = rule.Rule.Key
                            let ruleName = rule.Rule.Value.Name ?? ""
                            select new
                            {
                                Rule = rule.Rule.Key,
                                Fingerprints = from i in rule.RuleItems
                                               let name = 
                                                (i.Level1 != null ? i.Level1 + "|" : "") +
                                                (i.Level2 != null ? i.Level2 + "|" : "") +
                                                (i.Level3 != null ? i.Level3 + "|" : "") +
                                                (string.IsNullOrEmpty(i.UnitName) ? "" : i.UnitName)
                                               let valuable = i.IdReference!=null && i.IdReference > 0
                                               select new
                                               {
                                                   RuleId = ruleId,
                                                   RuleName = ruleName,
                                                   Name = name,
                                                   Valuable = valuable,
                                                   ItemId = i.Id,//关联构件
                                                   IdReference = i.IdReference
                                               }
                            }).SelectMany(p => p.Fingerprints);
            #endregion

            #region 筛选出工程扣减项目step1.4
            // Holds only stored rules that have items; their RuleIds decide which incoming rules
            // are treated as already present.
            var mergeAndFilted = (from rule in ruleLogs
                                  group rule by new
                                  { rule.RuleId, rule.RuleName }
                                      into g
                                      select new DeductionRuleData
                                      {
                                          RuleId = g.Key.RuleId,
                                          RuleName = g.Key.RuleName,
                                          Names = (from log in g.Where(l => l.Valuable)
                                                   group log by log.Name
                                                       into g1
                                                       select g1.Key).ToList(),
                                          DisplayAsExp = (from log in g.Where(l => l.Valuable)
                                                          group log by log.Name into g1
                                                          select g1.Key).Any()
                                      }).ToList();
            #endregion

            #region 文件model裁剪 step1.5
            // Lazy and re-evaluated on each use. It yields one inner sequence per incoming rule
            // that matches a stored RuleId, with one string per selected child. The string is
            // RuleName, then one '|' per segment of the node name, then RuleName + "|" + NodeName.
            // For example, rule "R" and node "A|B" give "R||R|A|B".
            var exps = from id in datas.SelectMany(p => p.Rules).ToList()
                              where mergeAndFilted.Select(d => d.RuleId).Contains(id.RuleId)
                              select from ie in id.Children
                                     where ie.Node.IsSelected
                                     let name = ie.Node.NodeName
                                     let value = id.RuleName
                                     let desc = value + "|" + ie.Node.NodeName
                                     select value + new String('|',name.Split('|').Length) + desc;
            #endregion

            #region 用户行为确认 step1.6
            bool bedel = false;
            // The prompt appears only when checking is requested and at least one matching rule
            // has a selected child. Declining returns before anything is generated or changed.
            if (exps.SelectMany(p => p).Any() && checkname)
            {
                var names = "";
                // Per-rule detail lines are listed only when more than one incoming rule matches.
                // Each line shows the first two strings and the count of that rule's selected
                // children.
                if (exps.Count() > 1)
                {
                    foreach (var item in exps)
                    {
                        names += ("\n" + "【" + string.Join(",", item.Take(2)) + "】" + "   相关表达式 ->" + item.Count() + "条"); ;
                    }
                }
                var message = "重新计算时，所选规则 : " + "\n<>" + names + " \n \n与当前工程扣减中的规则重名,是否覆盖当前规则，覆盖后将全部重新计算,是否覆盖?";
                var mResult = WarpClient.ShowMessageBox(message);
                if (mResult == true)
                {
                    bedel = true;
                }
                else return;
            }
            #endregion

            // Unlike exps, this takes every rule under nodes flagged DisplayAsExp, whether or not
            // it matches a stored rule, and builds strings in the same format.
            var exps1 = from id in datas.Where(p=>p.DisplayAsExp).SelectMany(p=>p.Rules).ToList()                             
                              select from ie in id.Children
                                     where ie.Node.IsSelected
                                     let name = ie.Node.NodeName
                                     let value = id.RuleName
                                     let desc = value + "|" + ie.Node.NodeName
                                     select value + new String('|',name.Split('|').Length) + desc;
            // If no node is flagged DisplayAsExp, the loop body never runs, so a confirmed
            // overwrite clears nothing.
            foreach (var a in exps1.SelectMany(p => p))
            {
                // Finds the first child, among the incoming rules named by the first '|' segment
                // of the string, whose NodeName equals the second segment; First throws if there
                // is no such child.
                var L4 = (datas.SelectMany(p => p.Rules).Where(an => an.RuleName == a.Split('|')[0])).SelectMany(p => p.Children)
                    .Where(ch => ch.Node.NodeName == a.Split('|')[1]).First();
                // The expression is built from the whole string and parsed before it is used to
                // generate components.
                var expr = WarpApp.GetNewExpression(a);
                expr.ParseSqlExpression();
                // When overwriting was confirmed, all project rules are cleared and the save rerun
                // once without the check before this first expression is generated; the rerun
                // generates every expression, so this call returns after it.
                if (bedel)
                {
                    ClearData();
                    Save(datas, false);
                    return;
                }
                // Generates components for the tree node with the parsed expression; the node's ID
                // is then read back as a Revit model id.
                WarpApp.GeneratorComponents(L4.Node, false, expr);
                //刷新构件分组树节点上的规则名
                var com = RMDataManage.RvtModelRDS.GetRevisssModelById(int.Parse(L4.Node.ID));
                // Rebuilds the tree label as Description|Level1|Level2|Level3 with null Level2 or
                // Level3 omitted; for example, "D", "A", null, "C" give "D|A|C".
                var mask = com.Description + '|' + com.Level1 + (com.Level2 == null ? "" : '|' + com.Level2) + (com.Level3 == null ? "" : '|' + com.Level3);
                // Writes the rule name onto the first child whose NodeName equals that label;
                // First throws if no child carries it.
                datas.SelectMany(p => p.Children).First(q => q.Node.NodeName == mask).RuleName = a.Split('|')[0];
            }
            exps1 = null;
            exps = null;
        }

        /// <summary>
        /// 清空工程扣减(只用于刷新；删除库中的规则；不影响分组树)
        /// </summary>
        public void ClearData()
        {
            // Deletes the expressions, rules and rule items, then clears the deduction data held
            // on the models.
            CalRuleManage.DedComExpRDS.DeleteAllExps();
            CalRuleManage.DedRuleRDS.DeleteAllDedRules();
            CalRuleManage.RuleItemRDS.DeleteAllRuleItems();
            GroupManager.RequestManager.RevitModelService.ClearDeductionRelatedInformation();
            // Reloads the cached global models and component types, so that later lookups such as
            // GetGlobalRevitModelById in the rerun Save or in GetDedRuleItem see the cleared
            // state.
            WarpApp.GlobalModels = GroupManager.GetRevitModelsAsync().Result;
            WarpApp.ComponentTypes = GroupManager.GetComponentTypesAsync().Result;

        }
        /// <summary>
        /// For each imported rule, finds a same-named rule of the same component type or adds a new
        /// one. It builds items from the rule's model ids, stores any expressions not yet used by
        /// that rule, and updates the rule. In model mode it also refreshes the group tree.
        /// </summary>
        public void ImportToProject(IList<ProjectDeductionRule> proTeks, Mode mode)
        {
            // Component types are fetched once and used to map the integer type ids of every
            // imported rule.
            IList<ComponentType> comTypes = GroupManager.GetComponentTypesAsync().Result;

            RemodelDeDuctionRuleInfo remodelDeducInfo;

            // Shared across iterations and replaced only when an existing rule is found, so a
            // newly added rule passes on whatever items the last existing rule loaded.
            Dictionary<int, DeductionRuleItem> dicRuleItem = new Dictionary<int, DeductionRuleItem>();

            foreach (var item in proTeks)
            {
                //获取项目扣减类型
                ComponentType proTekType = comTypes.SingleOrDefault(p => (int)p == item.ComponentTypeId);

                //获取项目扣减类型数据字典
                Dictionary<int, DeductionRule> dicDed = CalRuleManage.DedRuleRDS.GetDedcutionRuleByType((int)proTekType);
                // The store can return null for a type without rules; an empty dictionary lets the
                // name lookups run.
                if (dicDed == null)//如果该类型下没有扣减数据
                    dicDed = new Dictionary<int, DeductionRule>();
                int newId;
                // SingleOrDefault throws InvalidOperationException if two stored rules of this
                // type share the name.
                DeductionRule rule = dicDed.Values.SingleOrDefault(p => p.Name == item.ProDeduRuleName);
                if (rule == null)
                {
                    rule = new DeductionRule();
                    rule.Name = item.ProDeduRuleName;
                    //验证 扣减名称不能重复
                    while (dicDed.Values.SingleOrDefault(p => p.Name == rule.Name) != null)
                    {
                        rule.Name = rule.Name + "(新)";
                    }

                    //如果没有增加一个扣减 添加数据
                    newId = CalRuleManage.DedRuleRDS.AddDedRule(rule, 1001, 1001, proTekType, "");
                }
                else//如果有则使用这个扣减的ID加载扣减项目数据
                {
                    newId = rule.Key;
                    // The existing rule's items guide the expression-name numbering that
                    // GetDedRuleItem uses for type id 2.
                    dicRuleItem = CalRuleManage.RuleItemRDS.GetDedcutionRuleItems(newId);
                }

                //获取工程扣减项目(工程扣减项目关联的是工程分类id字段记录是模型的id,这个需要重新获取,)
                remodelDeducInfo = GetDedRuleItem(item.TekExIds, item.ComponentTypeId, dicRuleItem, mode);



                // Accumulates "@" + name for each expression actually added. Substring(1) drops
                // the leading '@', so "@E1@E2" becomes "E1@E2".
                string strexpressionName = "";
                //新增
                foreach (var vItem in remodelDeducInfo.RuleItems)
                {
                    //由于导入会重复多次表达式存在重复导致添加表达式替换不成功,所以在添加表达式名称之前加一个验证查找一下表达式名称是否存在,
                    Dictionary<int, DeductionRuleItem> dicItem;
                    // Reloaded on every item so that the check sees the rule's current items.
                    // Items whose expression name the rule already uses are skipped, and
                    // SingleOrDefault throws if several items share that name.
                    dicItem = CalRuleManage.RuleItemRDS.GetDedcutionRuleItemByRuleId(newId);
                    DeductionRuleItem dedRuleItem = dicItem.Values.SingleOrDefault(p => p.ExpressionName == vItem.ExpressionName);
                    if (dedRuleItem != null)
                    {
                        continue;
                    }

                    CalRuleManage.ComExpRDS.AddExp(vItem.ExpressionName, vItem.Expression);

                    strexpressionName += "@" + vItem.ExpressionName;
                }

                if (strexpressionName.Length > 0)
                {
                    // ExpressionStringName is set only when at least one expression was added;
                    // otherwise it keeps whatever GetDedRuleItem left.
                    remodelDeducInfo.ExpressionStringName = strexpressionName.Substring(1);
                }

                // The rule is updated even when every item was skipped.
                CalRuleManage.DedRuleRDS.UpdateDedRule(newId, remodelDeducInfo);



                //更新构件分组树数据
                if (mode == Mode.modelMode)
                {
                    // Maps the type id stored by GetDedRuleItem back to a ComponentType for the
                    // tree update.
                    ComponentType type = comTypes.SingleOrDefault(p => (int)p == remodelDeducInfo.DedComponentTypeId);
                    var tangentialeCounter = remodelDeducInfo.RuleItems.Count;

                    // The tree's rule count is updated only when the rule has items.
                    if (tangentialeCounter != 0)
                    {
                        WarpApp.UpdateComponentGroupTree(type, remodelDeducInfo.DedRuleName, tangentialeCounter);
                    }

                    //删除分组树上的组合构件
                    var remodelTeklist = remodelDeducInfo.RuleItems.First(p => p.IdReference != null && p.IdReference > 0).IdReference;

                    // Uses the first item with a positive IdReference; that First call throws when
                    // no such item exists, for example when every item was built by
                    // CreateRuleItemByRemodel.
                    var remodel = GroupManager.RequestManager.RevitModelService.GetRevitModelById(remodelTeklist.Value);
                    List<int> ids = new List<int>();

                    // Every model sharing that model's Description and Level1 has its tree node
                    // mask refreshed.
                    ids = GroupManager.GetRevitModelsAsync().Result.Where(p => p.Description == remodel.Description && p.Level1 == remodel.Level1).Select(p => p.Id).ToList();

                    ids.ForEach(p => WarpApp.UpdateSinglecomponentTreenodeMask(p));
                }
            }
        }
        /// <summary>
        /// Builds one rule item per model id, choosing the construction by componentTypeId, and
        /// records that id on the result. The two counters live across the loop, so expression
        /// numbers keep increasing from item to item.
        /// </summary>
        private RemodelDeDuctionRuleInfo GetDedRuleItem(List<int> remodelIds, int componentTypeId, Dictionary<int, DeductionRuleItem> dicRuleItem, Mode mode)
        {
            RemodelDeDuctionRuleInfo remodelDeDuctionRuleInfo = new RemodelDeDuctionRuleInfo();
            remodelDeDuctionRuleInfo.RuleItems = new List<DeductionRuleItem>();
            DeductionRuleItem ruleItem;
            int comNumer = 0;
            int jintongNumber = 0;
            foreach (int idd in remodelIds)
            {
                // Type id 6 and every id without its own branch map the model id directly.
                if (componentTypeId == 6)
                {
                    ruleItem = CreateRuleItemById(idd);
                }
                //工程扣减如果为墙那么需要处理
                else if (componentTypeId == 5)
                {
                    //获取模型文件以及分类(这里用的是全局变量中的工程分类(已经存储了关联关系(cash:级联删除))
                    var model = WarpApp.GetGlobalRevitModelById(idd);

                    var level1 = model.Level1;
                    var level2 = model.Level2;
                    var level3 = model.Level3;
                    var description = model.Description;
                    //找到映射分类
                    var component = WarpApp.ComponentTypes.Where(c =>
                                                                c.GetDescription() == description).ToList().FirstOrDefault();
                    var remodel = WarpApp.GlobalModels.FirstOrDefault(r =>
                                                             r.Description == description &&
                                                             r.Level1 == level1 &&
                                                             r.Level2 == level2 &&
                                                             r.Level3 == level3 &&
                                                             r.ComponentType == (int)component);

                    ruleItem = CreateRuleItemById(remodel.Id);
                }
                else if (componentTypeId == 2)
                {
                    // The D_IdReference string decides between a synthetic item with no reference
                    // and an item pointing at the referenced model.
                    var remodelRefer = WarpApp.GetGlobalRevitModelById(idd).D_IdReference;
                    if (remodelRefer==null )
                    {
                        // The name is the pair returned by checkId plus "|" + model id, for
                        // example "9|10|42", and the mask is fixed.
                        ruleItem = CreateRuleItemByRemodel(checkId(dicRuleItem, ref comNumer, ref jintongNumber) + "|" + idd, "阳台|build");
                    }
                    else
                    {
                        ruleItem = CreateRuleItemById(idd);

                        // The model's own id is replaced by the parsed reference, which must be an
                        // integer string.
                        ruleItem.IdReference =int.Parse(remodelRefer);
                        ruleItem.ExpressionString = "阳台|build";

                    }
                }
                else
                {
                    ruleItem = CreateRuleItemById(idd);
                }

                remodelDeDuctionRuleInfo.RuleItems.Add(ruleItem);
            }
            //模型模式下使用的是当前分类进行分类
            remodelDeDuctionRuleInfo.DedComponentTypeId = componentTypeId;
            return remodelDeDuctionRuleInfo;
        }
        /// <summary>
        /// Always advances comNumer through checkCOM first. With no existing items it returns
        /// "1|2". Otherwise it reads the first two characters of the first '@'-segment of the first
        /// item's ExpressionName, and that name needs at least two characters. "CO" and "JI" select
        /// a numbered pair; any other prefix returns "Error".
        /// </summary>
        private string checkId(Dictionary<int, DeductionRuleItem> dicRuleItem, ref int comNumer, ref int jintongNumber)
        {
            checkCOM(ref comNumer);
            if (dicRuleItem.Count == 0)
            {
                return "1|2";
            }
            else
            {

                string keywords = dicRuleItem.Values.First().ExpressionName.Split('@')[0].Substring(0, 2);

                switch (keywords)
                {
                    case "CO":
                        {
                            checkCOM(ref comNumer);
                            // After the second checkCOM, the pair is 2n-1 and 2n; for example, n =
                            // 5 gives "9|10".
                            return (2 * (comNumer - 1) + 1).ToString() + "|" + (2 * comNumer - 1 + 1).ToString();
                        }
                    case "JI":
                        {
                            checkJI(ref jintongNumber);
                            // Same pairing offset by 10000; for example, n = 3 gives
                            // "10005|10006".
                            return ((2 * (jintongNumber - 1) + 1) + 10000).ToString() + "|" + ((2 * jintongNumber - 1 + 1) + 10000).ToString();
                        }
                    default:
                        return "Error";
                }
            }
        }

        /// <summary>
        /// On the first call (counter 0) the counter is seeded from the stored "COM1" expression,
        /// which must be an integer string: with integer division, "6" gives 6/2+1 = 4. Without
        /// that expression it starts at 1. Every later call adds one.
        /// </summary>
        private void checkCOM(ref int comNumer)
        {
            if (comNumer == 0)
            {
                var expressionName = "COM1";
                var lrevit = CalRuleManage.ComExpRDS.GetComExpressionByName(expressionName);
                if (lrevit != null)
                {
                    comNumer = Convert.ToInt32(lrevit.Expression) / 2 + 1;
                }
                else
                {
                    comNumer = 1;
                }

            }
            else
            {
                comNumer++;

            }
        }
        /// <summary>
        /// Seeds like checkCOM but from "JI1" with 10000 removed first: "10004" gives 4/2+1 = 3.
        /// Without that expression it starts at 1, and later calls add one.
        /// </summary>
        private void checkJI(ref int jintongNumber)
        {
            if (jintongNumber == 0)
            {
                var expressionName = "JI1";
                var lrevit = CalRuleManage.ComExpRDS.GetComExpressionByName(expressionName);
                if (lrevit != null)
                {
                    jintongNumber = (Convert.ToInt32(lrevit.Expression) - 10000) / 2 + 1;
                }
                else
                {
                    jintongNumber = 1;
                }

            }
            else
            {
                jintongNumber++;

            }
        }
        /// <summary>
        /// 通过一个记录的构件生成工程规则
        /// </summary>
        private DeductionRuleItem CreateRuleItemById(int componentRevitModelId)
        {
            // The expression name comes from WarpApp given all stored expressions. The mask is
            // Description|Level1|Level2|Level3 with a null Description, Level2 or Level3 left out.
            // For example, "D", "A", null, "C" give "D|A|C", and a null Description gives "A|C".
            // The model id must exist in the global cache.
            DeductionRuleItem ruleItem = new DeductionRuleItem()
            {
                ExpressionName = WarpApp.GetExpreseeionName(CalRuleManage.ComExpRDS.GetComExpressions()),
                IdReference = componentRevitModelId
            };
            //获取模型文件以及分类(这里用的是全局变量中的工程分类(已经存储了关联关系(cash:级联删除))
            var model = WarpApp.GetGlobalRevitModelById(componentRevitModelId);

            var mask = (model.Description == null ? "" : model.Description + "|") + model.Level1 +
                (model.Level2 == null ? "" : "|" + model.Level2) + (model.Level3 == null ? "" : "|" + model.Level3);

            ruleItem.ExpressionString = mask;

            return ruleItem;
        }
        /// <summary>
        /// 通过一个记录的构件生成规则(解决模版是重复的问题：因为表达式名会与当前组合图元的表达式名有大量的重复的名称，所以导入规则后不能生效，
        /// *用这个方法来创建一条新的图元，目前只有门的使用了)
        /// </summary>
        private DeductionRuleItem CreateRuleItemByRemodel(string expressionName, string mask)
        {
            // Item with no model reference, carrying the given name and mask unchanged.
            DeductionRuleItem ruleItem = new DeductionRuleItem()
            {
                ExpressionName = expressionName,
                IdReference = null,
                ExpressionString = mask
            };
            return ruleItem;
        }
    }
}
