/*
 * Exposes a host face through IFace. Most members forward to the host face held in the
 * GeometryObject base, converting UV and curve arguments back to host objects and wrapping what
 * comes back. It also derives an orientation from one sampled normal, NormalPoint, which
 * FaceDirectionType classifies and FaceRole turns into 1, -1 or 0. The point members read only the
 * first curve loop the host returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Face and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Face), typeof(IFace), typeof(Face))]
    public class Face : GeometryObject, IFace
    {
        public Face(DB.Face face)
            : base(face)
        {
        }

        protected Face()
            : base((DB.GeometryObject)null)
        {
        }

        public DB.Face RvtFace => (DB.Face)RvtAPIObject;

        public double Area => RvtFace.Area;

        public IEdgeArrayArray EdgeLoops => Utils.Wrap<IEdgeArrayArray>(RvtFace.EdgeLoops);

        public bool HasRegions => RvtFace.HasRegions;

        public bool IsTwoSided => RvtFace.IsTwoSided;

        public IElementId MaterialElementId => Utils.Wrap<IElementId>(RvtFace.MaterialElementId);

        public IReference Reference => Utils.Wrap<IReference>(RvtFace.Reference);

        public ITransform ComputeDerivatives(IUV point) => Utils.Wrap<ITransform>(RvtFace.ComputeDerivatives(Convert.getRevitObject(point) as DB.UV));

        public XYZ ComputeNormal(IUV point) => Utils.Convert(RvtFace.ComputeNormal(Convert.getRevitObject(point) as DB.UV));

        public XYZ Evaluate(IUV point) => Utils.Convert(RvtFace.Evaluate(Convert.getRevitObject(point) as DB.UV));

        public bool get_IsCyclic(int direction) => RvtFace.get_IsCyclic(direction);

        public double get_Period(int direction) => RvtFace.get_Period(direction);

        public IList<IFace> GetRegions() => RvtFace.GetRegions().Select(x => Utils.Wrap<IFace>(x)).ToList();

        public IList<ICurveLoop> GetEdgesAsCurveLoops() => RvtFace.GetEdgesAsCurveLoops().Select(x => Utils.Wrap<ICurveLoop>(x)).ToList();

        public SetComparisonResult Intersect(ICurve curve) => (SetComparisonResult)RvtFace.Intersect(Convert.getRevitObject(curve) as DB.Curve);

        public SetComparisonResult Intersect(ICurve curve, out IIntersectionResultArray results)
        {
            // The result enum is cast by underlying value, and results is filled from the host's
            // out value whatever that result is.
            var result = (SetComparisonResult)RvtFace.Intersect(Convert.getRevitObject(curve) as DB.Curve, out var rvtResults);
            results = Utils.Wrap<IIntersectionResultArray>(rvtResults);
            return result;
        }

        public FaceIntersectionFaceResult Intersect(IFace face, out ICurve resultCurve)
        {
            var result = (FaceIntersectionFaceResult)RvtFace.Intersect(Convert.getRevitObject(face) as DB.Face, out var rvtResultCurve);
            resultCurve = Utils.Wrap<ICurve>(rvtResultCurve);
            return result;
        }

        public IBoundingBoxUV GetBoundingBox() => Utils.Wrap<IBoundingBoxUV>(RvtFace.GetBoundingBox());

        public bool IsInside(IUV point) => RvtFace.IsInside(Convert.getRevitObject(point) as DB.UV);

        public bool IsInside(IUV point, out IIntersectionResult intersectionResult)
        {
            var result = RvtFace.IsInside(Convert.getRevitObject(point) as DB.UV, out var rvtIntersectionResult);
            intersectionResult = Utils.Wrap<IIntersectionResult>(rvtIntersectionResult);
            return result;
        }

        public IIntersectionResult Project(XYZ point) => Utils.Wrap<IIntersectionResult>(RvtFace.Project(Utils.Convert(point)));

        public IMesh Triangulate() => Utils.Wrap<IMesh>(RvtFace.Triangulate());

        public IMesh Triangulate(double levelOfDetail) => Utils.Wrap<IMesh>(RvtFace.Triangulate(levelOfDetail));

        /// <summary>
        /// Equality is left to the host face's Equals, checked against whatever
        /// Convert.getRevitObject gives for other.
        /// </summary>
        public bool IsEqual(IFace other) => RvtFace.Equals(Convert.getRevitObject(other));

        // How far a normal may lean off the vertical (or the horizontal) and still count as it.
        private const double TurnTolerance = 1e-6;

        public FaceDirectionType FaceDirectionType
        {
            get
            {
                var z = NormalPoint.Z;
                // A normal of (0,0,1) gives Up, (1,0,0) gives ElevationDirection, and (0.6,0,0.8)
                // gives IndexDirction. Because z is the cosine of the tilt, the Up and Down tests
                // allow about 0.08 degrees of tilt, while the vertical-face test allows only about
                // 1e-6 radians.
                return z > 1.0 - TurnTolerance ? FaceDirectionType.Up
                    : z < TurnTolerance - 1.0 ? FaceDirectionType.Down
                    : Math.Abs(z) < TurnTolerance ? FaceDirectionType.ElevationDirection
                    : FaceDirectionType.IndexDirction;
            }
        }

        /// <summary>
        /// This reads FaceDirectionType up to twice, and each read samples the normal anew.
        /// </summary>
        public int FaceRole => FaceDirectionType == FaceDirectionType.Up ? 1 : FaceDirectionType == FaceDirectionType.Down ? -1 : 0;

        /// <summary>
        /// This is the start of the first curve of the first loop. FirstOrDefault gives XYZ's
        /// default instead of throwing when the host returns no loop or an empty one.
        /// </summary>
        public XYZ point1 => OuterLoop.Select(c => c.GetEndPoint(0)).FirstOrDefault();

        public XYZ point2 => OuterLoop.Select(c => c.GetEndPoint(1)).FirstOrDefault();

        /// <summary>
        /// These are the start points of the loop's curves in order. For a closed loop each corner
        /// appears once, because every end point is the next curve's start.
        /// </summary>
        public IList<XYZ> PointList => OuterLoop.Select(c => c.GetEndPoint(0)).ToList();

        public XYZ NormalPoint
        {
            get
            {
                var box = RvtFace.GetBoundingBox();
                // The normal is sampled at the center of the face's UV bounding box and rescaled
                // to unit length. For example, a box from (0,0) to (4,2) is sampled at (2,1). For
                // a curved face, the result depends on that single point.
                return Utils.Convert(RvtFace.ComputeNormal((box.Min + box.Max) / 2.0)).Normalize();
            }
        }

        /// <summary>
        /// Take(1) keeps an empty loop list from throwing. The loops are fetched and wrapped again
        /// on every read.
        /// </summary>
        private IEnumerable<ICurve> OuterLoop => GetEdgesAsCurveLoops().Take(1).SelectMany(l => l);
    }
}
