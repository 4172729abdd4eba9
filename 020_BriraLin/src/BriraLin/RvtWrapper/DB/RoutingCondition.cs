/*
 * Wraps one host routing condition and exposes its diameter and whether the host object is still
 * valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoutingCondition and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoutingCondition), typeof(IRoutingCondition), typeof(RoutingCondition))]
    public class RoutingCondition : APIObject, IRoutingCondition
    {
        public RoutingCondition(DB.RoutingCondition routingCondition)
            : base(routingCondition)
        {
        }

        protected RoutingCondition()
            : base((DB.APIObject)null)
        {
        }

        /// <summary>
        /// Casts the held API object rather than an element, so it throws InvalidCastException for
        /// any other host type.
        /// </summary>
        public DB.RoutingCondition RvtRoutingCondition => (DB.RoutingCondition)RvtAPIObject;

        public double Diameter => RvtRoutingCondition.Diameter;

        /// <summary>
        /// Forwards the host's validity flag. Reading it on a wrapper built with no host object
        /// throws NullReferenceException.
        /// </summary>
        public bool IsValidObject => RvtRoutingCondition.IsValidObject;
    }
}
