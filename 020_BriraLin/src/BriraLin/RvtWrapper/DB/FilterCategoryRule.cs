/*
 * Wraps a host category filter rule and builds new ones from wrapper element ids. Each id
 * collection is converted into a host list before any host call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterCategoryRule and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterCategoryRule), typeof(IFilterCategoryRule), typeof(FilterCategoryRule))]
    public class FilterCategoryRule : FilterRule, IFilterCategoryRule
    {
        public FilterCategoryRule(DB.FilterCategoryRule filterCategoryRule)
            : base(filterCategoryRule)
        {
        }

        protected FilterCategoryRule()
            : base((DB.FilterRule)null)
        {
        }

        public DB.FilterCategoryRule RvtFilterCategoryRule => (DB.FilterCategoryRule)RvtAPIObject;

        /// <summary>
        /// Converts each id with ToRvtDb_ElementId into a new host list, builds the host rule from
        /// it, then hands it to the host-object constructor. A null collection throws from Select.
        /// </summary>
        public FilterCategoryRule(ICollection<IElementId> categories)
            : this(new DB.FilterCategoryRule(categories.Select(x => x.ToRvtDb_ElementId()).ToList()))
        {
        }

        /// <summary>
        /// A static check run by the host on the converted list, needing no wrapper instance.
        /// </summary>
        public static bool AllCategoriesFilterable(ICollection<IElementId> categories) => DB.FilterCategoryRule.AllCategoriesFilterable(categories.Select(x => x.ToRvtDb_ElementId()).ToList());

        public ICollection<IElementId> GetCategories() => RvtFilterCategoryRule.GetCategories().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        /// <summary>
        /// This converts ids through Convert.getRevitObject with an as cast rather than
        /// ToRvtDb_ElementId, and returns the host's bool.
        /// </summary>
        public bool SetCategories(ICollection<IElementId> categories) => RvtFilterCategoryRule.SetCategories(categories.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList());
    }
}
