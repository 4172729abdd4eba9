/*
 * Enumerable set of parameter definitions within a group; definitions are looked up by name,
 * tested for membership and added through the Create overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDefinitions : IEnumerable<IDefinition>, IEnumerable, IDisposable
	{
		int Size { get; }
		bool IsEmpty { get; }
		IDefinition get_Item(string name);
		/// <summary>
		/// The Create overloads go from most to least specific: visibility plus a Guid passed by
		/// ref, visibility only, or name and type only.
		/// </summary>
		IDefinition Create(string definitionName, ParameterType parameterType, [MarshalAs(UnmanagedType.U1)] bool isVisible, ref Guid guid);
		IDefinition Create(string definitionName, ParameterType parameterType, [MarshalAs(UnmanagedType.U1)] bool isVisible);
		IDefinition Create(string definitionName, ParameterType parameterType);
		/// <summary>
		/// As with isVisible above, this bool is marshalled as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Contains(IDefinition definition);
	}
}
