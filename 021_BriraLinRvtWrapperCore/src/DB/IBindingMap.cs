/*
 * A binding map keyed by definition. Insert and ReInsert bind a definition within a parameter
 * group, and Contains tests whether a definition is present.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBindingMap : IAPIObject, IDisposable
	{
		bool Insert(IDefinition definition, IBinding binding, BuiltInParameterGroup group);
		bool ReInsert(IDefinition definition, IBinding binding, BuiltInParameterGroup group);
		bool Contains(IDefinition definition);
	}
}
