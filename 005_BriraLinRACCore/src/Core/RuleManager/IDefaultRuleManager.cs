/*
 * Declares default deduction and parameter rules as settable dictionaries keyed by int, along with
 * clearing and an emptiness check.
 */
using BriraLin.RAC.Core.DB.Rules;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    public interface IDefaultRuleManager
    {
        IDictionary<int, DefaultDeductionRule> DefaultDeductionRules { get; set; }

        IDictionary<int, DefaultParamRule> DefaultParamRules { get; set; }

        void Clear();

        bool IsEmpty();
    }
}
