/*
 * Wraps a Revit greater-than string evaluator. It is built around a given host evaluator or around
 * a new one made by the parameterless constructor. The comparison runs through the inherited
 * Evaluate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringGreater and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringGreater), typeof(IFilterStringGreater), typeof(FilterStringGreater))]
    public class FilterStringGreater : FilterStringRuleEvaluator, IFilterStringGreater
    {
        public FilterStringGreater(DB.FilterStringGreater filterStringGreater)
            : base(filterStringGreater)
        {
        }

        public FilterStringGreater()
            : this(new DB.FilterStringGreater())
        {
        }

        public DB.FilterStringGreater RvtFilterStringGreater => (DB.FilterStringGreater)RvtAPIObject;
    }
}
