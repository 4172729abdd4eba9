using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Each narrowing call returns a collector, so calls chain before ToElements or ToElementIds.
	/// </summary>
	public interface IFilteredElementCollector : IDisposable
	{
		IFilteredElementCollector WherePasses(IElementFilter p0);
		IFilteredElementCollector OfClass(Type p0);
		IFilteredElementCollector WhereElementIsElementType();
		IFilteredElementCollector WhereElementIsNotElementType();
		IFilteredElementCollector OfCategory(BuiltInCategory p0);
		/// <summary>
		/// The given ids are removed from the result.
		/// </summary>
		IFilteredElementCollector Excluding(ICollection<IElementId> p0);
		IFilteredElementCollector OwnedByView(IElementId p0);
		IList<IElement> ToElements();
		ICollection<IElementId> ToElementIds();
		/// <summary>
		/// Combining two collectors gives their intersection or union.
		/// </summary>
		IFilteredElementCollector IntersectWith(IFilteredElementCollector p0);
		IFilteredElementCollector UnionWith(IFilteredElementCollector p0);
	}
}
