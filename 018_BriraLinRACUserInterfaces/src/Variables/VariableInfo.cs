/*
 * A plain mutable pair of a variable string and an integer index, each exposed through an internal
 * property with no checks on the values.
 */
using System;
using System.Runtime.CompilerServices;

namespace Variables
{
	internal class VariableInfo
	{
		private string variable;

		private int index;

		internal string Variable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return variable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				variable = value;
			}
		}

		internal int Index
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return index;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				index = value;
			}
		}
	}
}
