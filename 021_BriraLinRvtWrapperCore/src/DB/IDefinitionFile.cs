/*
 * A definition file, known by its file name, that holds groups of parameter definitions.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDefinitionFile : IAPIObject, IDisposable
	{
		string Filename { get; }
		IDefinitionGroups Groups { get; }
	}
}
