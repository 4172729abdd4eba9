/*
 * Fluent element collector in which each narrowing call returns a collector. Filters by class,
 * category, element-type status, owning view, excluded ids or a custom filter can be chained
 * before ToElements or ToElementIds reads the result.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilteredElementCollector : IDisposable
	{
		IFilteredElementCollector WherePasses(IElementFilter filter);
		IFilteredElementCollector OfClass(Type type);
		IFilteredElementCollector WhereElementIsElementType();
		IFilteredElementCollector WhereElementIsNotElementType();
		IFilteredElementCollector OfCategory(BuiltInCategory category);
		IFilteredElementCollector Excluding(ICollection<IElementId> idsToExclude);
		IFilteredElementCollector OwnedByView(IElementId viewId);
		IList<IElement> ToElements();
		ICollection<IElementId> ToElementIds();
		/// <summary>
		/// Two collectors can be combined by intersection or union, and the result is another
		/// collector that can be chained further.
		/// </summary>
		IFilteredElementCollector IntersectWith(IFilteredElementCollector other);
		IFilteredElementCollector UnionWith(IFilteredElementCollector other);
	}
}
