/*
 * A category set whose only member, Insert, adds a category and returns a bool.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICategorySet : IAPIObject, IDisposable
	{
		bool Insert(ICategory category);
	}
}
