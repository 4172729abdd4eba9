/*
 * Enumerable set of definition groups that can be looked up by name, tested for membership and
 * extended by creating a new named group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDefinitionGroups : IEnumerable<IDefinitionGroup>, IEnumerable, IDisposable
	{
		int Size { get; }
		bool IsEmpty { get; }
		IDefinitionGroup get_Item(string name);
		IDefinitionGroup Create(string name);
		/// <summary>
		/// The bool result is marshalled as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Contains(IDefinitionGroup definitionGroup);
	}
}
