/*
 * Wraps a host routing criterion; every member reads the host object kept by the APIObject base
 * and casts it to the host criterion type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoutingCriterionBase and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoutingCriterionBase), typeof(IRoutingCriterionBase), typeof(RoutingCriterionBase))]
    public class RoutingCriterionBase : APIObject, IRoutingCriterionBase
    {
        public RoutingCriterionBase(DB.RoutingCriterionBase routingCriterionBase)
            : base(routingCriterionBase)
        {
        }

        protected RoutingCriterionBase()
            : base((DB.APIObject)null)
        {
        }

        public DB.RoutingCriterionBase RvtRoutingCriterionBase => (DB.RoutingCriterionBase)RvtAPIObject;

        public bool IsValidObject => RvtRoutingCriterionBase.IsValidObject;

        /// <summary>
        /// The other criterion is unwrapped with Convert.getRevitObject; if that result is not a
        /// host routing criterion, the as-cast hands null to the host comparison.
        /// </summary>
        public bool IsEqual(IRoutingCriterionBase criterion) => RvtRoutingCriterionBase.IsEqual(Convert.getRevitObject(criterion) as DB.RoutingCriterionBase);
    }
}
