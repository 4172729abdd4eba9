/*
 * Holds the project's local rules in one in-memory list and reads, changes and removes single
 * rules by matching a fee code against each rule's Index. Each lookup takes the first rule with
 * that Index, so when two rules share an Index only the first is read, changed or removed. A
 * missing rule is not an error: reads give 0, changes are ignored and Delete returns false. Clear
 * keeps the rules and only marks each one as not in use.
 */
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
    public class ProjLocalRuleManager : IProjLocalRuleManager
    {
        #region Private Members

        /// <summary>
        /// Set through the imported LocalRuleManager property when MEF composes this object.
        /// </summary>
        private ILocalRuleManager _localRuleManager = null;

        #endregion

        #region Private Fields

        /// <summary>
        /// The project's rules: empty when the manager is made; the project file's rules are added when a project
        /// opens.
        /// </summary>
        private IList<ProjectLocalRule> _projectLocalRules = new List<ProjectLocalRule>();
        #endregion

        #region Contructor

        internal ProjLocalRuleManager()
        {
        }

        #endregion

        #region MEF Services
        [Import]
        private ILocalRuleManager LocalRuleManager
        {
            get
            {
                return _localRuleManager;
            }
            set
            {
                _localRuleManager = value;
            }
        }
        #endregion

        #region 工程地方规则
        /// <summary>
        /// Returns the list object itself, so changes made through it are seen by the lookup
        /// methods below.
        /// </summary>
        public IList<ProjectLocalRule> ProjectLocalRules
        {
            get
            {
                return _projectLocalRules;
            }
            private set
            {
                _projectLocalRules = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 获取地方工程量清单项某一费用的地方扣减换算规则值
        /// </summary>
        /// <param name="feeCode">费用代码</param>
        /// <returns>规则值</returns>
        public double GetLocalRuleValue(int feeCode)
        {
            // A null list or an unknown fee code gives 0, so a caller cannot tell a missing rule
            // from one whose value is 0.
            if (_projectLocalRules == null)
            {
                return 0;
            }

            // The first match wins; for example, rules with Index 3 and values 1.5 and 2.0 make
            // GetLocalRuleValue(3) return 1.5.
            ProjectLocalRule rule = _projectLocalRules.Where(r => r.Index == feeCode).FirstOrDefault();

            if (rule == null)
            {
                return 0;
            }

            return rule.Value;
        }

        /// <summary>
        /// 修改地方工程量清单项某一费用的地方扣减换算规则值
        /// </summary>
        /// <param name="feeCode">费用代码</param>
        /// <param name="newValue">新规则值</param>
        public void ModifyLocalRuleValue(int feeCode, double newValue)
        {
            if (_projectLocalRules == null)
            {
                return;
            }

            // Only an existing rule is updated; an unknown fee code adds no rule, so the new value
            // is dropped.
            ProjectLocalRule rule = _projectLocalRules.Where(r => r.Index == feeCode).FirstOrDefault();

            if (rule == null)
            {
                return;
            }

            rule.Value = newValue;
        }

        /// <summary>
        /// 删除地方工程量清单项某一费用的地方扣减换算规则
        /// </summary>
        /// <param name="feeCode">费用代码</param>
        public bool Delete(int feeCode)
        {
            if (_projectLocalRules == null)
            {
                return false;
            }

            ProjectLocalRule rule = _projectLocalRules.Where(r => r.Index == feeCode).FirstOrDefault();

            if (rule == null)
            {
                return false;
            }

            // Removes the instance that was matched and returns the list's Remove result, which is
            // true because that instance was just found in the list.
            return _projectLocalRules.Remove(rule);
        }

        /// <summary>
        /// 重置对象
        /// </summary>
        public void Clear()
        {
            if (_projectLocalRules == null)
            {
                return;
            }

            // The rules stay in the list with IsInUse set to false, so their values can still be
            // read and changed after Clear.
            foreach (ProjectLocalRule rule in _projectLocalRules)
            {
                rule.IsInUse = false;
            }
        }
        #endregion
    }
}
