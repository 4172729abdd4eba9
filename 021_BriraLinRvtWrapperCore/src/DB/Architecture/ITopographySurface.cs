/*
 * Topography surface that hands out its boundary points and its points as two separate lists.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
	public interface ITopographySurface : IElement {
		IList<XYZ> GetBoundaryPoints();
		IList<XYZ> GetPoints();
	}
}
