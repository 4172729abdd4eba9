using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICategory : IAPIObject, IDisposable
	{
		IElementId Id { get; }
		string Name { get; }
		/// <summary>
		/// The built-in category this category is (Revit: (BuiltInCategory)Id.IntegerValue);
		/// INVALID for a user category.
		/// </summary>
		BuiltInCategory BuiltInCategory { get; }
	}
}
