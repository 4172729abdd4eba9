/*
 * Wraps a host indexed collection of routing conditions, together with its error level and
 * preferred junction type. Conditions are added with AppendCondition, counted with
 * GetNumberOfConditions and read back by index. A loop from 0 to the count minus one visits each
 * condition, and each read is wrapped with Utils.Wrap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoutingConditions and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoutingConditions), typeof(IRoutingConditions), typeof(RoutingConditions))]
    public class RoutingConditions : APIObject, IRoutingConditions
    {
        public RoutingConditions(DB.RoutingConditions routingConditions)
            : base(routingConditions)
        {
        }

        protected RoutingConditions()
            : base((DB.APIObject)null)
        {
        }

        public DB.RoutingConditions RvtRoutingConditions => (DB.RoutingConditions)RvtAPIObject;

        public RoutingPreferenceErrorLevel ErrorLevel
        {
            get { return (RoutingPreferenceErrorLevel)RvtRoutingConditions.ErrorLevel; }
            // Both enum properties cast by underlying number in each direction, so a wrapper value
            // maps to the host member that has the same number.
            set { RvtRoutingConditions.ErrorLevel = (DB.RoutingPreferenceErrorLevel)value; }
        }

        public bool IsValidObject => RvtRoutingConditions.IsValidObject;

        public PreferredJunctionType PreferredJunctionType
        {
            get { return (PreferredJunctionType)RvtRoutingConditions.PreferredJunctionType; }
            set { RvtRoutingConditions.PreferredJunctionType = (DB.PreferredJunctionType)value; }
        }

        /// <summary>
        /// Converts with an as cast, so a condition that is not a host RoutingCondition is appended
        /// as null.
        /// </summary>
        public void AppendCondition(IRoutingCondition condition) => RvtRoutingConditions.AppendCondition(Convert.getRevitObject(condition) as DB.RoutingCondition);

        public void Clear() => RvtRoutingConditions.Clear();

        /// <summary>
        /// The index is passed to the host unchanged; valid values run from 0 to
        /// GetNumberOfConditions minus one.
        /// </summary>
        public IRoutingCondition GetConditionAt(int index) => Utils.Wrap<IRoutingCondition>(RvtRoutingConditions.GetConditionAt(index));

        public int GetNumberOfConditions() => RvtRoutingConditions.GetNumberOfConditions();
    }
}
