/*
 * Two faces count as equal when any triangulated area of one passes IsSame with argument 0.01
 * against any area of the other; the hash is the sum of all areas.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
	public class FaceDistinct : IEqualityComparer<IFace>
	{
		public bool Equals(IFace f, IFace i)
		{
			IList<double> areas = f.Triangulate().Areas();
			foreach (double q in i.Triangulate().Areas())
			{
				if (areas.Any((double s) => s.IsSame(q, 0.01)))
				{
					return true;
				}
			}
			return false;
		}

		public int GetHashCode(IFace f)
		{
			return f.Triangulate().Areas().Sum().GetHashCode();
		}
	}
}
