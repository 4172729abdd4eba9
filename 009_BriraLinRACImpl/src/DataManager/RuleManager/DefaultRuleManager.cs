/*
 * Supplies default deduction rules and default parameter rules, each kept in a dictionary keyed by
 * an int, through MEF. The NonShared policy gives every importer its own instance, so two
 * importers never see the same dictionaries.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    [Export(typeof(IDefaultRuleManager))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DefaultRuleManager : IDefaultRuleManager
    {
        internal DefaultRuleManager()
        {
        }

        #region IDefaultRuleManager

        /// <summary>
        /// Null until a caller assigns a dictionary through the public setter, because nothing in
        /// this class creates one.
        /// </summary>
        public IDictionary<int, DefaultDeductionRule> DefaultDeductionRules { get; set; }

        public IDictionary<int, DefaultParamRule> DefaultParamRules { get; set; }

        #endregion

        public void Clear()
        {
        }

        public bool IsEmpty()
        {
            return false;
        }
    }
}
