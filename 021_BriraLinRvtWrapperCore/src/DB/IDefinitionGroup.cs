/*
 * A named group inside a definition file that holds its own parameter definitions.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDefinitionGroup : IAPIObject, IDisposable
	{
		IDefinitions Definitions { get; }
		string Name { get; }
	}
}
