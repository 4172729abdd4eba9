using System;

namespace BriraLin.RvtWrapper.Core.UI
{
	/// <summary>
	/// Identifies a dockable pane by its Guid; two ids with the same Guid name the same pane.
	/// </summary>
	public class DockablePaneId
	{
		public DockablePaneId(Guid value)
		{
			Guid = value;
		}

		public Guid Guid { get; private set; }

		public override bool Equals(object obj)
		{
			DockablePaneId other = obj as DockablePaneId;
			return other != null && other.Guid == Guid;
		}

		public override int GetHashCode()
		{
			return Guid.GetHashCode();
		}
	}
}
