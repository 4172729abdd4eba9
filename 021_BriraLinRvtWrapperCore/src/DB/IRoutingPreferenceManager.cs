/*
 * Declares a manager of routing preference rules kept in groups named by
 * RoutingPreferenceRuleGroupType. Each group is counted by GetNumberOfRules and read by index
 * through GetRule. AddRule has overloads with and without an index.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IRoutingPreferenceManager : IDisposable
    {
        bool IsValidObject { get; }
        IElementId OwnerId { get; }
        PreferredJunctionType PreferredJunctionType { get; set; }
        void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, IRoutingPreferenceRule rule);
        void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, IRoutingPreferenceRule rule, int index);
        /// <summary>
        /// Looks up a part id within one rule group by matching it against a whole
        /// IRoutingConditions set, so the conditions must be filled before this is called.
        /// </summary>
        IElementId GetMEPPartId(RoutingPreferenceRuleGroupType groupType, IRoutingConditions conditions);
        int GetNumberOfRules(RoutingPreferenceRuleGroupType ruleGroupType);
        IRoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType ruleGroupType, int index);
        IList<IElementId> GetSharedSizes(double size, ConnectorProfileType connectorProfileType);
    }
}
