/*
 * Declares the default quantities combination, along with clearing and an emptiness check.
 */
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    public interface IOutputRuleManager
    {
        QuantitiesCombination DefaultQuantitiesCombination { get; }

        void Clear();

        bool IsEmpty();
    }
}
