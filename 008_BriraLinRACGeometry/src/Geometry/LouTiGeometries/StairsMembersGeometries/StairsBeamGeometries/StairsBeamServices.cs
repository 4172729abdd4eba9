using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsBeamGeometries
{
    /// <summary>
    /// The settings of the stair beams laid along a stair (how many were added, which way they align, the
    /// direction the last was added in), and what the beam analysis reads of faces and solids.
    /// </summary>
    internal static class StairsShareMethod
    {
        /// <summary>
        /// How many beams were added to the stair; none are analysed while none were.
        /// </summary>
        internal static int AddLiangCount { get; set; }

        /// <summary>
        /// Whether the added beams align with the lower or with the higher of their ends.
        /// </summary>
        internal static bool IsLowerAllign { get; set; }

        internal static bool IsHigherAllign { get; set; }

        /// <summary>
        /// The direction (and length) the last beam was added in.
        /// </summary>
        internal static XYZ AddLiangLastLastDir2 { get; set; } = XYZ.Zero;

        /// <summary>
        /// The solid's faces with area (none for no solid).
        /// </summary>
        internal static List<IFace> ExaminationFaces(ISolid solid)
        {
            return solid == null ? new List<IFace>() : ExaminationFaces(solid.Faces.Cast<IFace>());
        }

        /// <summary>
        /// The faces with area (none for no faces).
        /// </summary>
        internal static List<IFace> ExaminationFaces(IEnumerable<IFace> faces)
        {
            return faces == null ? new List<IFace>() : faces.Where(f => f != null && f.Area > GeometryUtils.LengthTolerance).ToList();
        }

        internal static bool IsFaceInFaces(IFace face, IList<IFace> faces)
        {
            return faces.Any(f => f.IsAtTheSamePlaceFace(face));
        }

        /// <summary>
        /// A face turned down (level or sloping).
        /// </summary>
        internal static bool IsBottomFace(IFace face)
        {
            return face.NormalPoint.Z < -Tolerance.Angle;
        }

        /// <summary>
        /// Whether the face lies in the plane of one of the beams' bottom faces, looking the same way.
        /// </summary>
        internal static bool IsFaceEqualBeamBottomFace(IFace face, IList<IFace> bottomFaces)
        {
            IFace found = null;
            return bottomFaces.Any(b => b.IsSameNormal(face, ref found, Tolerance.Vertex));
        }

        internal static bool CreateVolumeAndJudgeSuccess(List<IFace> faces, out ISolid solid)
        {
            solid = CommonShareMethod.CreateVolume(faces);
            return solid != null && solid.Volume > 0.0;
        }

        /// <summary>
        /// The solid the face sweeps moving the distance up (down when negative), and its part outside the
        /// base solid (and outside the solids to leave out).
        /// </summary>
        internal static void CaluatePrpFaceTranslation(IFace face, double distance, ISolid baseSolid, IList<ISolid> leaveOut, ref IList<ISolid> swept, out IList<ISolid> outside)
        {
            swept = new List<ISolid>();
            outside = new List<ISolid>();
            if (Math.Abs(distance) <= GeometryUtils.LengthTolerance)
            {
                return;
            }
            var prism = SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { face.PointList }, distance > 0 ? XYZ.BasisZ : XYZ.BasisZ.Negate(), Math.Abs(distance));
            swept.Add(prism);
            var rest = prism.DifferenceCorrectly(baseSolid);
            foreach (var other in leaveOut ?? new List<ISolid>())
            {
                rest = rest.DifferenceCorrectly(other);
            }
            outside.Add(rest);
        }

        /// <summary>
        /// The solids made their boxes (the length a beam reaches to along each axis).
        /// </summary>
        internal static IEnumerable<ISolid> AddDynamicLengthAdjust(List<ISolid> solids)
        {
            foreach (var solid in solids.Where(s => s != null))
            {
                var box = solid.GetBoundingBox();
                yield return SolidOperationUtils.CreateBox(box.Min, box.Max);
            }
        }
    }

    /// <summary>
    /// Solids of a stair beam made from its corners and faces.
    /// </summary>
    internal static class CommonShareMethod
    {
        /// <summary>
        /// The box whose bottom is the first four corners and whose top the other four.
        /// </summary>
        internal static ISolid CreateClosedSolid(IList<XYZ> corners)
        {
            var up = corners[4] - corners[0];
            return SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { corners.Take(4).ToList() }, up.Normalize(), up.GetLength());
        }

        /// <summary>
        /// The volume the faces close: the largest level face among them carried from their lowest point
        /// to their highest; null for none.
        /// </summary>
        internal static ISolid CreateVolume(IList<IFace> faces)
        {
            if (faces == null || faces.Count == 0)
            {
                return null;
            }
            var base_ = faces.Where(f => f.FaceRole != 0).OrderByDescending(f => f.Area).FirstOrDefault();
            var points = faces.SelectMany(f => f.PointList).ToList();
            var height = points.Max(p => p.Z) - points.Min(p => p.Z);
            if (base_ == null || height <= GeometryUtils.LengthTolerance)
            {
                return null;
            }
            var low = points.Min(p => p.Z);
            return SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { base_.PointList.Select(p => new XYZ(p.X, p.Y, low)).ToList() }, XYZ.BasisZ, height);
        }

        /// <summary>
        /// The polygon made a thin solid.
        /// </summary>
        internal static ISolid CreateVolume(IList<XYZ> points)
        {
            var normal = (points[1] - points[0]).CrossProduct(points[2] - points[0]).Normalize();
            return SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { points }, normal, FaceUtils.DefaultFaceSolidThickness);
        }

        /// <summary>
        /// Each beam's volume joined with, less or cut to the solid.
        /// </summary>
        internal static void ISl(IList<StairsBeamGeometry> beams, ISolid solid, BooleanOperationsType type)
        {
            foreach (var beam in beams.Where(b => b.StairsBeamsVolumeSolid != null))
            {
                beam.StairsBeamsVolumeSolid = GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(beam.StairsBeamsVolumeSolid, solid, type);
            }
        }
    }

    /// <summary>
    /// Sizes of beams.
    /// </summary>
    internal static class ShareMethods
    {
        /// <summary>
        /// A size of the beam: its type name's b x h (mm) when it gives one, the depth when the beam's
        /// bottom lies below its top and the breadth else; the value given (feet) when the name gives none.
        /// </summary>
        internal static double GetAdjustedBeamHight(double value, BeamType beamType, string familyTypeName, bool isDepth)
        {
            var size = Regex.Match(familyTypeName ?? string.Empty, @"(\d+(?:\.\d+)?)\s*[xX×*]\s*(\d+(?:\.\d+)?)");
            if (!size.Success)
            {
                return value;
            }
            var millimetres = double.Parse(size.Groups[isDepth ? 2 : 1].Value, CultureInfo.InvariantCulture);
            return millimetres * GeometryUtils.MilliMeter2Feet;
        }
    }

    internal enum BeamType
    {
        Beam
    }

    /// <summary>
    /// A beam's line between two points.
    /// </summary>
    internal class Tangent
    {
        private readonly XYZ _first;
        private readonly XYZ _second;

        internal Tangent(XYZ first, XYZ second)
        {
            _first = first;
            _second = second;
        }

        /// <summary>
        /// The corners of the beam of the breadth and depth hanging from the line lowered by the offset:
        /// the four of its bottom, then the four of its top; null for an upright line.
        /// </summary>
        internal IList<XYZ> GetBeamCornerPoints(double width, double height, double offset)
        {
            var along = _second - _first;
            var across = XYZ.BasisZ.CrossProduct(along);
            if (across.GetLength() <= GeometryUtils.LengthTolerance)
            {
                return null;
            }
            across = across.Normalize() * (width / 2.0);
            var down = XYZ.BasisZ * (offset + height);
            var a = _first - down;
            var b = _second - down;
            var bottom = new List<XYZ> { a - across, b - across, b + across, a + across };
            return bottom.Concat(bottom.Select(p => p + XYZ.BasisZ * height)).ToList();
        }
    }

    /// <summary>
    /// Joins of solids where either may be missing.
    /// </summary>
    internal static class Gs
    {
        internal static class Unify
        {
            /// <summary>
            /// The union of the two, or the one there is; null for neither.
            /// </summary>
            internal static ISolid TryUnion2(ISolid first, ISolid second)
            {
                if (first == null || second == null)
                {
                    return first ?? second;
                }
                return first.UnionSolid(second);
            }
        }
    }

    /// <summary>
    /// What the stair beam analysis reads of the beams along a stair.
    /// </summary>
    internal static class StairsBeamExtensions
    {
        /// <summary>
        /// Each beam's line (its ends) lowered by the offset, by the beam's place in the list.
        /// </summary>
        internal static IDictionary<int, IList<XYZ>> getAllAlignSkewLinePoint2(this IList<IBaseLiangGeometry> beams, double offset)
        {
            var points = new Dictionary<int, IList<XYZ>>();
            for (var i = 0; i < beams.Count; i++)
            {
                var line = beams[i].LocationCurve;
                if (line != null)
                {
                    points[i] = new List<XYZ> { line.GetEndPoint(0) - XYZ.BasisZ * offset, line.GetEndPoint(1) - XYZ.BasisZ * offset };
                }
            }
            return points;
        }

        /// <summary>
        /// The beam the beam rests on (the component it is attached to), when that is a beam.
        /// </summary>
        internal static IBaseLiangGeometry GetReferenceStair(this IBaseLiangGeometry beam)
        {
            var manager = MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            return beam.YiFuComponent == null || manager == null ? null : manager.GetGeometry(beam.YiFuComponent) as IBaseLiangGeometry;
        }
    }
}
