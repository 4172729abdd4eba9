/*
 * Wraps a host routing preference rule: its part id, description, owning manager and an indexed
 * list of criteria. Criteria go in unwrapped through Convert.getRevitObject and come out wrapped
 * through Utils.Wrap; indices pass to the host unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoutingPreferenceRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoutingPreferenceRule), typeof(IRoutingPreferenceRule), typeof(RoutingPreferenceRule))]
    public class RoutingPreferenceRule : APIObject, IRoutingPreferenceRule
    {
        public RoutingPreferenceRule(DB.RoutingPreferenceRule routingPreferenceRule)
            : base(routingPreferenceRule)
        {
        }

        protected RoutingPreferenceRule()
            : base((DB.APIObject)null)
        {
        }

        public DB.RoutingPreferenceRule RvtRoutingPreferenceRule => (DB.RoutingPreferenceRule)RvtAPIObject;

        public string Description => RvtRoutingPreferenceRule.Description;

        public bool IsValidObject => RvtRoutingPreferenceRule.IsValidObject;

        public IElementId MEPPartId => Utils.Wrap<IElementId>(RvtRoutingPreferenceRule.MEPPartId);

        /// <summary>
        /// Read from the host on each get, so it counts criteria just added or removed; valid
        /// indices for GetCriterion and RemoveCriterion are set by the host.
        /// </summary>
        public int NumberOfCriteria => RvtRoutingPreferenceRule.NumberOfCriteria;

        /// <summary>
        /// Each read passes the host's manager through Utils.Wrap again.
        /// </summary>
        public IRoutingPreferenceManager RoutingPreferenceManager => Utils.Wrap<IRoutingPreferenceManager>(RvtRoutingPreferenceRule.RoutingPreferenceManager);

        public void AddCriterion(IRoutingCriterionBase criterion) => RvtRoutingPreferenceRule.AddCriterion(Convert.getRevitObject(criterion) as DB.RoutingCriterionBase);

        public IRoutingCriterionBase GetCriterion(int index) => Utils.Wrap<IRoutingCriterionBase>(RvtRoutingPreferenceRule.GetCriterion(index));

        public void RemoveCriterion(int index) => RvtRoutingPreferenceRule.RemoveCriterion(index);
    }
}
