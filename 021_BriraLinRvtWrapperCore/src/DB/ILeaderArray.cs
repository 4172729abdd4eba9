/*
 * Read-only, indexable, enumerable collection of leaders that reports its size and whether it is
 * empty.
 */
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILeaderArray : IEnumerable<ILeader>, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		ILeader get_Item(int index);
	}
}
