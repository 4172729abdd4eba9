/*
 * Turns wrapper curve loops, frames, curves and vertex pairs into host objects, asks the host's
 * GeometryCreationUtilities for the solid, and wraps the result. The private Loop and Pair helpers
 * do the unwrapping with explicit casts. The class holds no state between calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.DB;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.Utilities
{
    /// <summary>
    /// Shared MEF part: solids made by the host from curve loops.
    /// </summary>
    [Export(typeof(IGeometryCreationUtilities))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GeometryCreationUtilities : IGeometryCreationUtilities
    {
        public ISolid CreateBlendGeometry(ICurveLoop baseLoop, ICurveLoop topLoop, ICollection<IVertexPair> loopJoints)
        {
            // A null loopJoints reaches the host as null, while the loops themselves are unwrapped
            // without a null check.
            return Utils.Wrap<ISolid>(Rvt.GeometryCreationUtilities.CreateBlendGeometry(Loop(baseLoop), Loop(topLoop), loopJoints?.Select(Pair).ToList()));
        }

        public ISolid CreateExtrusionGeometry(IList<ICurveLoop> profile, XYZ directionVector, double distance)
        {
            return Utils.Wrap<ISolid>(Rvt.GeometryCreationUtilities.CreateExtrusionGeometry(profile.Select(Loop).ToList(), directionVector.ToRevitXYZ(), distance));
        }

        public ISolid CreateRevolvedGeometry(IFrame frame, IList<ICurveLoop> profile, double startAngle, double endAngle)
        {
            return Utils.Wrap<ISolid>(Rvt.GeometryCreationUtilities.CreateRevolvedGeometry((Rvt.Frame)Convert.getRevitObject(frame), profile.Select(Loop).ToList(), startAngle, endAngle));
        }

        public ISolid CreateSweptGeometry(ICurveLoop sweepPath, int pathAttachmentCrvIdx, double pathAttachmentParam, IList<ICurveLoop> profile)
        {
            return Utils.Wrap<ISolid>(Rvt.GeometryCreationUtilities.CreateSweptGeometry(Loop(sweepPath), pathAttachmentCrvIdx, pathAttachmentParam, profile.Select(Loop).ToList()));
        }

        public ISolid CreateSweptBlendGeometry(ICurve sweepPath, IList<double> sweepPlaneOption, IList<ICurveLoop> profile, IList<ICollection<IVertexPair>> jointBetweenLoops)
        {
            // Each inner pair list is cast to ICollection<VertexPair> so that the outer ToList
            // yields List<ICollection<VertexPair>>, the element type the host's IList parameter
            // needs. A List<List<VertexPair>> would not convert, because IList<T> is invariant. A
            // null jointBetweenLoops passes through as null.
            return Utils.Wrap<ISolid>(Rvt.GeometryCreationUtilities.CreateSweptBlendGeometry((Rvt.Curve)Convert.getRevitObject(sweepPath), sweepPlaneOption, profile.Select(Loop).ToList(),
                jointBetweenLoops?.Select(pairs => (ICollection<Rvt.VertexPair>)pairs.Select(Pair).ToList()).ToList()));
        }

        /// <summary>
        /// Explicit cast: an argument that does not map to a host CurveLoop throws
        /// InvalidCastException instead of reaching the host as null.
        /// </summary>
        private static Rvt.CurveLoop Loop(ICurveLoop loop)
        {
            return (Rvt.CurveLoop)Convert.getRevitObject(loop);
        }

        private static Rvt.VertexPair Pair(IVertexPair pair)
        {
            return (Rvt.VertexPair)Convert.getRevitObject(pair);
        }
    }
}
