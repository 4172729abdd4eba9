/*
 * Wraps a Revit string-equality evaluator. The parameterless constructor builds a new host
 * evaluator and hands it to the wrapping constructor. The typed accessor recasts the stored host
 * object on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilterStringEquals and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilterStringEquals), typeof(IFilterStringEquals), typeof(FilterStringEquals))]
    public class FilterStringEquals : FilterStringRuleEvaluator, IFilterStringEquals
    {
        public FilterStringEquals(DB.FilterStringEquals filterStringEquals)
            : base(filterStringEquals)
        {
        }

        public FilterStringEquals()
            : this(new DB.FilterStringEquals())
        {
        }

        public DB.FilterStringEquals RvtFilterStringEquals => (DB.FilterStringEquals)RvtAPIObject;
    }
}
