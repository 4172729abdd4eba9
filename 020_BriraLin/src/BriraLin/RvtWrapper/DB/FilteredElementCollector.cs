/*
 * Builds element queries on a Revit document. Each filter call hands the wrapped host collector's
 * return back as a new wrapper interface, so calls can be chained, and ToElements or ToElementIds
 * runs the query and converts the results. Unlike the other wrappers, it holds the host collector
 * in its own property instead of passing it to an API object base. Collectors from the
 * document-only and document-plus-view constructors are created by the host and wrapped
 * immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilteredElementCollector and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilteredElementCollector), typeof(IFilteredElementCollector), typeof(FilteredElementCollector))]
    public class FilteredElementCollector : IFilteredElementCollector
    {
        /// <summary>
        /// The private setter means only the constructors assign the host collector.
        /// </summary>
        public DB.FilteredElementCollector RvtFilteredElementCollector { get; private set; }

        public FilteredElementCollector(DB.FilteredElementCollector filteredElementCollector)
        {
            RvtFilteredElementCollector = filteredElementCollector;
        }

        public FilteredElementCollector(DB.Document document)
            : this(new DB.FilteredElementCollector(document))
        {
        }

        public FilteredElementCollector(DB.Document document, DB.ElementId viewId)
            : this(new DB.FilteredElementCollector(document, viewId))
        {
        }

        /// <summary>
        /// The wrapper filter is mapped to its host object. A filter that does not map to a host
        /// element filter is passed on as null.
        /// </summary>
        public IFilteredElementCollector WherePasses(IElementFilter filter) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.WherePasses(Convert.getRevitObject(filter) as DB.ElementFilter));

        public IFilteredElementCollector OfClass(Type type) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.OfClass(type));

        public IFilteredElementCollector WhereElementIsElementType() => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.WhereElementIsElementType());

        public IFilteredElementCollector WhereElementIsNotElementType() => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.WhereElementIsNotElementType());

        /// <summary>
        /// The wrapper enum is cast numerically, so each wrapper category must share its integer
        /// value with the host category of the same meaning.
        /// </summary>
        public IFilteredElementCollector OfCategory(BuiltInCategory category) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.OfCategory((DB.BuiltInCategory)category));

        /// <summary>
        /// Each wrapper id is mapped to a host ElementId and the results are gathered into a List.
        /// An id that does not map becomes a null entry in that list.
        /// </summary>
        public IFilteredElementCollector Excluding(ICollection<IElementId> idsToExclude) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.Excluding(idsToExclude.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList()));

        public IFilteredElementCollector OwnedByView(IElementId viewId) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.OwnedByView(Convert.getRevitObject(viewId) as DB.ElementId));

        /// <summary>
        /// The query runs here, and the materialized list holds one wrapper per host element, in
        /// host order.
        /// </summary>
        public IList<IElement> ToElements() => RvtFilteredElementCollector.ToElements().Select(x => Utils.Wrap<IElement>(x)).ToList();

        public ICollection<IElementId> ToElementIds() => RvtFilteredElementCollector.ToElementIds().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        /// <summary>
        /// The other wrapper collector is mapped back to its host collector before the host merges
        /// the two.
        /// </summary>
        public IFilteredElementCollector IntersectWith(IFilteredElementCollector other) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.IntersectWith(Convert.getRevitObject(other) as DB.FilteredElementCollector));

        public IFilteredElementCollector UnionWith(IFilteredElementCollector other) => Utils.Wrap<IFilteredElementCollector>(RvtFilteredElementCollector.UnionWith(Convert.getRevitObject(other) as DB.FilteredElementCollector));

        /// <summary>
        /// Disposes the host collector. The wrapper has no resources of its own.
        /// </summary>
        public void Dispose() => RvtFilteredElementCollector.Dispose();
    }
}
