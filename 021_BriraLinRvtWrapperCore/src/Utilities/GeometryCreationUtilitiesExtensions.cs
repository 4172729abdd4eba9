using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// Curves the checks take from loops.
    /// </summary>
    public static class GeometryCreationUtilitiesExtensions
    {
        /// <summary>
        /// The curves of the loops in their plane (a face's edge loops lie in it), loop by loop in their
        /// order.
        /// </summary>
        public static IList<ICurve> CreateCurveLoopInFilterPlane(this IGeometryCreationUtilities utilities, IList<ICurveLoop> curveLoops)
        {
            return curveLoops.SelectMany(loop => loop).ToList();
        }
    }
}
