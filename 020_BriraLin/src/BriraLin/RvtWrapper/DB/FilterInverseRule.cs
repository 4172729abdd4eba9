/*
 * Wraps a host rule that inverts an inner filter rule. The inner rule is unwrapped on the way in
 * and wrapped on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterInverseRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterInverseRule), typeof(IFilterInverseRule), typeof(FilterInverseRule))]
    public class FilterInverseRule : FilterRule, IFilterInverseRule
    {
        public FilterInverseRule(DB.FilterInverseRule filterInverseRule)
            : base(filterInverseRule)
        {
        }

        protected FilterInverseRule()
            : base((DB.FilterRule)null)
        {
        }

        public DB.FilterInverseRule RvtFilterInverseRule => (DB.FilterInverseRule)RvtAPIObject;

        /// <summary>
        /// Builds a new host inverse rule around the unwrapped inner rule. A rule that is not a
        /// host DB.FilterRule reaches it as null.
        /// </summary>
        public FilterInverseRule(IFilterRule innerRule)
            : this(new DB.FilterInverseRule(Convert.getRevitObject(innerRule) as DB.FilterRule))
        {
        }

        public IFilterRule GetInnerRule() => Utils.Wrap<IFilterRule>(RvtFilterInverseRule.GetInnerRule());

        /// <summary>
        /// Replaces the host's inner rule, with the same as-cast unwrapping as the constructor.
        /// </summary>
        public void SetInnerRule(IFilterRule innerRule) => RvtFilterInverseRule.SetInnerRule(Convert.getRevitObject(innerRule) as DB.FilterRule);
    }
}
