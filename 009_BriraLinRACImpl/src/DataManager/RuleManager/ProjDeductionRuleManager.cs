/*
 * Keeps three in-memory lists of project deduction rules, one per Mode (De, Kc, Qd). Each entry
 * maps a quantity item id to the ids of the deduction rules selected for it. Every method reaches
 * a list through GetRule, so reads, edits and clears all act on the same list objects that the
 * public properties return. ModifySelectedItems replaces or adds an item's selection,
 * GetSelectedItems reads it back through GetModeRules, and the Clear overloads empty the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.RuleManager.RuleEventArgs;
using BriraLin.RAC.Core.Core.CalDbManager;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    public class ProjDeductionRuleManager : IProjDeductionRuleManager
    {
        #region Private Members

        private IRuleManager _ruleManager = null;
        private ICalDbDataManager _calDbDataManager = null;

        #endregion

        #region Event

        /// <summary>
        /// 工程扣减规则修改后的事件
        /// </summary>
        public event EventHandler<RuleItemModifyEventArgs> ProjectDeductionRuleModified = null;

        #endregion

        #region Private Fields

        /// <summary>
        /// Each list starts empty and is replaced only through its private setter; the properties
        /// and GetRule hand out these same list objects, so changes made by callers are seen here
        /// too.
        /// </summary>
        private IList<ProjectDeductionRule> _deDeductionRules = new List<ProjectDeductionRule>();
        private IList<ProjectDeductionRule> _kcDeductionRules = new List<ProjectDeductionRule>();
        private IList<ProjectDeductionRule> _qdDeductionRules = new List<ProjectDeductionRule>();

        #endregion

        #region Contructor

        internal ProjDeductionRuleManager()
        {

        }

        #endregion

        #region MEF Services
        /// <summary>
        /// MEF fills these private imported properties during composition; until then the backing
        /// fields stay null.
        /// </summary>
        [Import]
        private IRuleManager RuleManager
        {
            get
            {
                return _ruleManager;
            }
            set
            {
                _ruleManager = value;
            }
        }

        [Import]
        private ICalDbDataManager CalDbDataManager
        {
            get
            {
                return _calDbDataManager;
            }
            set
            {
                _calDbDataManager = value;
            }
        }

        #endregion
        #region 工程扣减规则
        public IList<ProjectDeductionRule> DeDeductionRules
        {
            get
            {
                return _deDeductionRules;
            }
            private set
            {
                _deDeductionRules = value;
            }
        }

        public IList<ProjectDeductionRule> KcDeductionRules
        {
            get
            {
                return _kcDeductionRules;
            }
            private set
            {
                _kcDeductionRules = value;
            }
        }

        public IList<ProjectDeductionRule> QdDeductionRules
        {
            get
            {
                return _qdDeductionRules;
            }
            private set
            {
                _qdDeductionRules = value;
            }
        }
        #endregion
        #region Methods


        /// <summary>
        /// 获取工程扣减规则列表
        /// </summary>
        /// <param name="mode">扣减模式</param>
        public IList<ProjectDeductionRule> GetRule(Mode mode)
        {
            // Mode values other than De, Kc and Qd reach the default branch and throw, and
            // GetModeRules, ModifySelectedItems and Clear(Mode) pass that exception on to their
            // callers.
            switch (mode)
            {
                case Mode.De:
                    return DeDeductionRules;
                case Mode.Kc:
                    return KcDeductionRules;
                case Mode.Qd:
                    return QdDeductionRules;
                default:
                    throw new ApplicationException();
            }
        }

        /// <summary>
        /// 获取所选的工程扣减规则项的规则编号
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="mode">规则类型</param>
        /// <returns>规则编号</returns>
        public IList<int> GetSelectedItems(int projId, Mode mode)
        {
            // The deduction rules selected for the quantity item; an empty list when none are.
            return GetModeRules(projId, mode);
        }

        /// <summary>
        /// 修改工程扣减规则库的工程扣减规则项
        /// </summary>
        public void ModifySelectedItems(int projId, Mode mode, IList<int> selectedItems)
        {
            #region Some Validations

            IList<ProjectDeductionRule> deductionRules = GetRule(mode);

            // The selection changes only when the mode's list already holds at least one rule and
            // its first entry is non-null; otherwise the call returns and nothing is changed.
            if (deductionRules == null || deductionRules.Count <= 0)
            {
                return;
            }

            ProjectDeductionRule targetRule = deductionRules[0];

            if (targetRule == null)
            {
                return;
            }

            #endregion

            // Duplicates select a rule only once. A null selectedItems throws here, after the checks
            // above but before anything is changed.
            IList<int> modifiedRules = selectedItems.Distinct().ToList();

            //先清除规则
            ProjectDeductionRule rule = deductionRules.FirstOrDefault(r => r.QuantityItemId == projId);

            //添加新规则
            if (rule == null)
            {
                // With no entry yet for this item, a new one is appended, so later GetModeRules
                // calls for projId find it.
                rule = new ProjectDeductionRule { QuantityItemId = projId };
                deductionRules.Add(rule);
            }
            // The selection is replaced, not merged: with an old selection [1,2] and selectedItems
            // [5,5,7], the entry ends up holding [5,7].
            rule.DeductionRuleIds = modifiedRules;
        }

        /// <summary>
        /// 清除工程扣减规则库的特定类型的规则
        /// </summary>
        /// <param name="mode">规则类型</param>
        public void Clear(Mode mode)
        {
            IList<ProjectDeductionRule> deductionRules = GetRule(mode);

            if (deductionRules == null || deductionRules.Count <= 0)
            {
                return;
            }

            // As in ModifySelectedItems, the list is emptied only when it is non-empty and its
            // first entry is non-null.
            ProjectDeductionRule markedRule = deductionRules[0];

            if (markedRule == null)
            {
                return;
            }

            // Drops the mode's rules from memory; the stored project rules are left as they are.
            deductionRules.Clear();
        }

        /// <summary>
        /// Clears the rules of all three modes in turn. A mode with no rules is skipped, not treated
        /// as an error.
        /// </summary>
        public void Clear()
        {
            Clear(Mode.De);
            Clear(Mode.Kc);
            Clear(Mode.Qd);
        }

        #endregion

        /// <summary>
        /// Collects the rule ids of every entry for projId, in list order; for example, entries
        /// [1,2] and [3] for the same item give [1,2,3]. Entries whose id list is null are filtered
        /// out first, so SelectMany never meets a null. The result is a new list, so changing it
        /// leaves the stored entries as they are.
        /// </summary>
        IList<int> GetModeRules(int projId, Mode mode)
        {
            IList<ProjectDeductionRule> rules = GetRule(mode).Where(r => r.QuantityItemId == projId && r.DeductionRuleIds != null).ToList();

            if (rules.Count > 0)
            {
                return rules.SelectMany(r => r.DeductionRuleIds).ToList();
            }
            else
            {
                return new List<int>();
            }
        }
    }
}
