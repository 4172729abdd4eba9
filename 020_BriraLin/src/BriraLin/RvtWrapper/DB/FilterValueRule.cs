/*
 * Wraps a Revit value-based filter rule. It sits between the general rule wrapper and the string
 * rule wrapper, passing host rules up to the base and adding only the typed accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterValueRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterValueRule), typeof(IFilterValueRule), typeof(FilterValueRule))]
    public class FilterValueRule : FilterRule, IFilterValueRule
    {
        public FilterValueRule(DB.FilterValueRule filterValueRule)
            : base(filterValueRule)
        {
        }

        protected FilterValueRule()
            : base((DB.FilterRule)null)
        {
        }

        public DB.FilterValueRule RvtFilterValueRule => (DB.FilterValueRule)RvtAPIObject;
    }
}
