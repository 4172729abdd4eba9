/*
 * Holds a Revit level, an offset from it, and a separately stored base level; Value gives the
 * level's elevation plus the offset.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace LevelOffsets
{
	internal class LevelOffset
	{
		private Level level;

		private double offset;

		private Level baseLevel;

		public Level Level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return level;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				level = value;
			}
		}

		/// <summary>
		/// The getter is private, so outside code can set the offset but only reads it back through
		/// Value.
		/// </summary>
		public double Offset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private get
			{
				return offset;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				offset = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Level GetBaseLevel()
		{
			return baseLevel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBaseLevel(Level level)
		{
			baseLevel = level;
		}

		public double Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// With no level Value is 0.0 whatever the offset; otherwise, for example,
				// elevation 10.0 and offset 2.5 give 12.5. The base level takes no part.
				if (Level != null)
				{
					return Level.Elevation + Offset;
				}
				return 0.0;
			}
		}
	}
}
