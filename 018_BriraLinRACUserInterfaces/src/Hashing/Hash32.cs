/*
 * A HashBase whose only addition is fixing the hash size to HashSize.Bytes32.
 */
using System.Runtime.CompilerServices;
using HashingCore;
using HashingTypes;

namespace Hashing
{
	internal class Hash32 : HashBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Hash32()
			: base(HashSize.Bytes32)
		{
		}
	}
}
