/*
 * An enumerable collection of categories, indexed by built-in category or by name. NewSubcategory
 * adds a named child under a parent category.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICategories : IAPIObject, IEnumerable, IDisposable
	{
		ICategory this[BuiltInCategory p0] { get; }
		ICategory this[string p0] { get; }
		ICategory NewSubcategory(ICategory parentCategory, string name);
	}
}
