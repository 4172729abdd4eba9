/*
 * A group with a settable group type and its member ids, plus an ungroup operation that returns a
 * collection of ids.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGroup : IElement, IDisposable
	{
		IGroupType GroupType { get; set; }
		IList<IElementId> GetMemberIds();
		ICollection<IElementId> UngroupMembers();
	}
}
