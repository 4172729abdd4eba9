using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBindingMap : IAPIObject, IDisposable
	{
		bool Insert(IDefinition p0, IBinding p1, BuiltInParameterGroup p2);
		bool ReInsert(IDefinition p0, IBinding p1, BuiltInParameterGroup p2);
		bool Contains(IDefinition p0);
	}
}
