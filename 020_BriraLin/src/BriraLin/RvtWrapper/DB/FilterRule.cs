/*
 * Lets an element be tested against a Revit filter rule through the wrapper interfaces. The base
 * class stores the host rule, and RvtFilterRule casts it back to its rule type on each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterRule), typeof(IFilterRule), typeof(FilterRule))]
    public class FilterRule : APIObject, IFilterRule
    {
        public FilterRule(DB.FilterRule filterRule)
            : base(filterRule)
        {
        }

        /// <summary>
        /// The cast gives the null a type, so the call binds to the base constructor that takes a
        /// host API object.
        /// </summary>
        protected FilterRule()
            : base((DB.APIObject)null)
        {
        }

        public DB.FilterRule RvtFilterRule => (DB.FilterRule)RvtAPIObject;

        public bool IsValidObject => RvtFilterRule.IsValidObject;

        /// <summary>
        /// The wrapper element is mapped back to its host object. The `as` operator yields null
        /// when that object is not a host element.
        /// </summary>
        public bool ElementPasses(IElement element) => RvtFilterRule.ElementPasses(Convert.getRevitObject(element) as DB.Element);
    }
}
