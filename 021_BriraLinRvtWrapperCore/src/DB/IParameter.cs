/*
 * Declares an element parameter whose value is read through the typed As methods and written
 * through the overloaded Set methods, each returning a bool. StorageType tells which typed pair
 * fits the stored value.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IParameter : IAPIObject, IDisposable
	{
		IElement Element { get; }
		Guid Guid { get; }
		bool HasValue { get; }
		IElementId Id { get; }
		IDefinition Definition { get; }
		double AsDouble();
		IElementId AsElementId();
		int AsInteger();
		String AsString();
		String AsValueString();
		bool Set(IElementId value);
		bool Set(double value);
		bool Set(String value);
		bool Set(int value);
		bool SetValueString(String value);
		StorageType StorageType { get; }
	}
}
