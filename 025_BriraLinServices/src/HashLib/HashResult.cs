/*
 * Holds a hash as a byte array and converts it to and from 32- and 64-bit integers and a hex
 * string, with equality based on the byte contents. The integer constructors get their bytes from
 * BitConverter, so the byte order follows the machine's endianness. The integer getters read back
 * from offset 0 in that same order.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BriraLin.Services.HashLib
{
	[DebuggerDisplay("HashResult, Size: {m_hash.Length}, Hash: {ToString()}")]
	public class HashResult
	{
		byte[] m_hash;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashResult(UInt32 aData)
		{
			m_hash = System.BitConverter.GetBytes(aData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal HashResult(Int32 aData)
		{
			m_hash = System.BitConverter.GetBytes(aData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashResult(UInt64 aData)
		{
			m_hash = System.BitConverter.GetBytes(aData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashResult(byte[] aData)
		{
			// Stores the caller's array itself, so later changes to it show in this result and in
			// GetBytes; a null array is allowed, and ToString then returns an empty string.
			m_hash = aData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetBytes()
		{
			return m_hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UInt32 GetUInt()
		{
			// Reads only the first 4 bytes, so a result built from a UInt64 yields its first four
			// bytes in memory order; an array shorter than 4 bytes makes BitConverter throw.
			return System.BitConverter.ToUInt32(m_hash, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32 GetInt()
		{
			return System.BitConverter.ToInt32(m_hash, 0);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UInt64 GetULong()
		{
			return System.BitConverter.ToUInt64(m_hash, 0);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// BitConverter gives uppercase pairs like "0A-FF"; removing the hyphens leaves "0AFF".
			return (m_hash == null) ? String.Empty : System.BitConverter.ToString(m_hash).Replace("-", "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object o)
		{
			return AreEqual(this, o as HashResult);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(HashResult o)
		{
			return AreEqual(this, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses the first 4 bytes, so results with equal arrays always get equal codes, as
			// AreEqual requires.
			return System.BitConverter.ToInt32(m_hash, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AreEqual(HashResult x, HashResult y)
		{
			if (ReferenceEquals(x, y))
			{
				return true;
			}
			if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
			{
				return false;
			}
			// Two null arrays count as equal, while a null array and a non-null one do not.
			if (x.m_hash == null || y.m_hash == null)
			{
				return x.m_hash == y.m_hash;
			}
			// Compares element by element, so arrays of different lengths are unequal.
			return x.m_hash.SequenceEqual(y.m_hash);
		}
	}
}
