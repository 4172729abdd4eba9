/*
 * Wraps a host routing preference manager, which holds routing rules by rule group. Enum arguments
 * are cast to the host enums by integer value, and wrapper arguments are unwrapped through
 * Convert.getRevitObject. Host results come back through Utils.Wrap, so each call is a single
 * forward to the host object kept by the APIObject base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoutingPreferenceManager and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoutingPreferenceManager), typeof(IRoutingPreferenceManager), typeof(RoutingPreferenceManager))]
    public class RoutingPreferenceManager : APIObject, IRoutingPreferenceManager
    {
        public RoutingPreferenceManager(DB.RoutingPreferenceManager routingPreferenceManager)
            : base(routingPreferenceManager)
        {
        }

        protected RoutingPreferenceManager()
            : base((DB.APIObject)null)
        {
        }

        public DB.RoutingPreferenceManager RvtRoutingPreferenceManager => (DB.RoutingPreferenceManager)RvtAPIObject;

        public bool IsValidObject => RvtRoutingPreferenceManager.IsValidObject;

        public IElementId OwnerId => Utils.Wrap<IElementId>(RvtRoutingPreferenceManager.OwnerId);

        /// <summary>
        /// Both directions cast between the wrapper and host enums by integer value, so the two
        /// enums must keep matching numbers: a host value of 2 reads back as whichever wrapper
        /// member is 2.
        /// </summary>
        public PreferredJunctionType PreferredJunctionType
        {
            get { return (PreferredJunctionType)RvtRoutingPreferenceManager.PreferredJunctionType; }
            set { RvtRoutingPreferenceManager.PreferredJunctionType = (DB.PreferredJunctionType)value; }
        }

        public void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, IRoutingPreferenceRule rule) => RvtRoutingPreferenceManager.AddRule((DB.RoutingPreferenceRuleGroupType)ruleGroupType, Convert.getRevitObject(rule) as DB.RoutingPreferenceRule);

        /// <summary>
        /// Unlike the overload above, this one passes a position within the group; the index goes
        /// to the host unchecked.
        /// </summary>
        public void AddRule(RoutingPreferenceRuleGroupType ruleGroupType, IRoutingPreferenceRule rule, int index) => RvtRoutingPreferenceManager.AddRule((DB.RoutingPreferenceRuleGroupType)ruleGroupType, Convert.getRevitObject(rule) as DB.RoutingPreferenceRule, index);

        public IElementId GetMEPPartId(RoutingPreferenceRuleGroupType groupType, IRoutingConditions conditions) => Utils.Wrap<IElementId>(RvtRoutingPreferenceManager.GetMEPPartId((DB.RoutingPreferenceRuleGroupType)groupType, Convert.getRevitObject(conditions) as DB.RoutingConditions));

        public int GetNumberOfRules(RoutingPreferenceRuleGroupType ruleGroupType) => RvtRoutingPreferenceManager.GetNumberOfRules((DB.RoutingPreferenceRuleGroupType)ruleGroupType);

        public IRoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType ruleGroupType, int index) => Utils.Wrap<IRoutingPreferenceRule>(RvtRoutingPreferenceManager.GetRule((DB.RoutingPreferenceRuleGroupType)ruleGroupType, index));

        /// <summary>
        /// The host's ids are copied at once into a new list, each wrapped through Utils.Wrap, so
        /// the returned list is not the host's own list.
        /// </summary>
        public IList<IElementId> GetSharedSizes(double size, ConnectorProfileType connectorProfileType) => RvtRoutingPreferenceManager.GetSharedSizes(size, (DB.ConnectorProfileType)connectorProfileType).Select(x => Utils.Wrap<IElementId>(x)).ToList();
    }
}
