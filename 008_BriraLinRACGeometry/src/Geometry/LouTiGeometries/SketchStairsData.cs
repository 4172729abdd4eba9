using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// A direction in plan (and up and down) a sketched stair is drawn by.
    /// </summary>
    public enum PlaneType
    {
        Front,
        Back,
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// The side of the run the stair's outer faces are taken on.
    /// </summary>
    public enum RelatedReferenceFaceEnum
    {
        Left,
        Right
    }

    /// <summary>
    /// A step of a sketched stair: a tread step or a landing.
    /// </summary>
    public enum EStepType
    {
        Step,
        Landing
    }

    /// <summary>
    /// How a sketched stair goes: straight on in one flight, or round twice (a double-return stair).
    /// </summary>
    public enum StepsTypeEnum
    {
        ContinuousStarirs,
        DoubleCycleStarirs
    }

    /// <summary>
    /// A solid of a step as the sketch holds it.
    /// </summary>
    public class StepSolid
    {
        private readonly ISolid _solid;

        public StepSolid(ISolid solid)
        {
            _solid = solid;
        }

        public ISolid GetSolid()
        {
            return _solid;
        }
    }

    /// <summary>
    /// A step of a sketched stair: its kind, its tread and riser, and its solids (its wall and its slab).
    /// </summary>
    public class StairsStep
    {
        public EStepType StepType { get; set; }

        public double Tread { get; set; }

        public double Riser { get; set; }

        public List<StepSolid> SolidList { get; set; }
    }

    /// <summary>
    /// What a sketched stair is drawn with: the directions it arrives and leaves by, and its width.
    /// </summary>
    public class BaseStairsAddInData
    {
        public string StairsDirctionArrival { get; set; }

        public string StairsDirctionDeparture { get; set; }

        public double Width { get; set; }
    }

    /// <summary>
    /// A sketched stair: its steps in order and how it goes.
    /// </summary>
    public class StairsAddInData : BaseStairsAddInData
    {
        public List<StairsStep> StepList { get; set; }

        public StepsTypeEnum StairsType { get; set; }
    }

    /// <summary>
    /// The sketch's directions and mortar.
    /// </summary>
    internal static class UIConstants
    {
        /// <summary>
        /// The mortar under a sketched stair's treads and landings (20 mm).
        /// </summary>
        internal const double MortarThickness = 20.0 * GeometryUtils.MilliMeter2Feet;

        /// <summary>
        /// The direction a sketch names (its name in PlaneType).
        /// </summary>
        internal static PlaneType GetDirection(string direction)
        {
            return (PlaneType)Enum.Parse(typeof(PlaneType), direction, true);
        }

        internal static XYZ ToDirection(this PlaneType planeType)
        {
            switch (planeType)
            {
                case PlaneType.Front:
                    return XYZ.BasisY;
                case PlaneType.Back:
                    return XYZ.BasisY.Negate();
                case PlaneType.Left:
                    return XYZ.BasisX.Negate();
                case PlaneType.Right:
                    return XYZ.BasisX;
                case PlaneType.Top:
                    return XYZ.BasisZ;
                default:
                    return XYZ.BasisZ.Negate();
            }
        }
    }

    /// <summary>
    /// The widths a sketched stair is laid out with.
    /// </summary>
    internal static class ControlParameter
    {
        /// <summary>
        /// The width of the beam under the middle landing (200 mm).
        /// </summary>
        internal const double MiddleSlabBeamWidth = 200.0 * GeometryUtils.MilliMeter2Feet;
    }

    /// <summary>
    /// How near the faces of a support's next run and landing must lie to the support's to meet it (1 mm).
    /// </summary>
    internal static class StairsSoftSetting
    {
        internal const double SupportNextRunEachFaceDistance = GeometryUtils.MilliMeter2Feet;

        internal const double SupportNextLandingEachFaceDistance = GeometryUtils.MilliMeter2Feet;
    }

    /// <summary>
    /// The solids of a sketched step: its walls (upright) and slabs (flat), and their faces.
    /// </summary>
    internal static class WallUtils
    {
        /// <summary>
        /// An upright solid: taller than it is thick in plan.
        /// </summary>
        internal static bool IsWall(ISolid solid)
        {
            var extents = solid.GetExtents();
            return extents.Z > Math.Min(extents.X, extents.Y);
        }

        internal static bool IsFloor(ISolid solid)
        {
            return !IsWall(solid);
        }

        /// <summary>
        /// The face of the first solid looking the way given (up or down when elevation is set, else along
        /// the plane type) nearest the second solid.
        /// </summary>
        internal static IFace GetTwoElevationSolidClosetSurface(bool elevation, ISolid solid, ISolid other, PlaneType planeType)
        {
            var direction = planeType.ToDirection();
            var centre = other.ComputeCentroid();
            return solid.Faces.Cast<IFace>().Where(f => ExtrusionAnalyzerServices.Looks(f, direction, Tolerance.Angle))
                .OrderBy(f => f.GetCentre().DistanceTo(centre)).FirstOrDefault();
        }

        /// <summary>
        /// The outermost upright face of the solids across the given directions, on the left or the right.
        /// </summary>
        internal static IFace CalcOutsideOutSolidFace(IList<ISolid> solids, IList<PlaneType> planeTypes, bool left)
        {
            var along = planeTypes.Select(p => p.ToDirection()).First();
            var side = XYZ.BasisZ.CrossProduct(along).Normalize();
            if (!left)
            {
                side = side.Negate();
            }
            return solids.SelectMany(s => s.Faces.Cast<IFace>()).Where(f => ExtrusionAnalyzerServices.Looks(f, side, Tolerance.Angle))
                .OrderByDescending(f => f.GetCentre().DotProduct(side)).FirstOrDefault();
        }

        /// <summary>
        /// The distance between the planes of two parallel faces.
        /// </summary>
        internal static double GetDistance(IFace face, IFace other)
        {
            return Math.Abs((other.GetCentre() - face.GetCentre()).DotProduct(face.FaceNormal()));
        }

        /// <summary>
        /// The parts of the solid between two steps.
        /// </summary>
        internal static IList<ISolid> ExtendIntersected(ISolid solid, ISolid previous, ISolid next)
        {
            return SolidtUtils.SplitVolumes(solid);
        }
    }

    /// <summary>
    /// Faces of a sketched step.
    /// </summary>
    internal static class GeometryHepler
    {
        /// <summary>
        /// The face of the list parallel to the target nearest it (itself excluded).
        /// </summary>
        internal static IFace GetClosetParallelFace(IEnumerable<IFace> faces, IFace target)
        {
            var normal = target.FaceNormal();
            return faces.Where(f => !f.IsAtTheSamePlaceFace(target) && Math.Abs(Math.Abs(f.FaceNormal().DotProduct(normal)) - 1.0) <= Tolerance.Angle)
                .OrderBy(f => WallUtils.GetDistance(target, f)).FirstOrDefault();
        }
    }

    internal static class StairsUtils
    {
        /// <summary>
        /// A face turned up or down.
        /// </summary>
        internal static bool FaceIsUpOrDown(IFace face)
        {
            return face.FaceRole != 0;
        }
    }

    /// <summary>
    /// Sets the mortar of a sketched run.
    /// </summary>
    internal static class ControlSketchRunGeometry
    {
        internal static void ControlValue(double mortarThickness, ref NormalSketchRunGeometry run)
        {
            run.MortarThickness = mortarThickness;
        }

        /// <summary>
        /// A run gets the sketch's mortar when it has none of its own.
        /// </summary>
        internal static void ControlValue(NormalSketchRunGeometry run)
        {
            if (run.MortarThickness <= 0.0)
            {
                run.MortarThickness = UIConstants.MortarThickness;
            }
        }
    }

    /// <summary>
    /// Sets the mortar of a sketched landing.
    /// </summary>
    internal static class ControlStairsLandingGeometry
    {
        internal static void ControlValue(double mortarThickness, ref StairsLandingGeometry landing)
        {
            landing.MortarThickness = mortarThickness;
        }
    }
}
