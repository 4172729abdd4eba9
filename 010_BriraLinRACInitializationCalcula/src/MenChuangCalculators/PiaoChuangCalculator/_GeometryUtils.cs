using System.Collections.Generic;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// Where the solid a bay window calculator builds is placed on the component.
    /// </summary>
    public static class _GeometryUtils
    {
        public static void AlignCenter(ModelInstance c)
        {
            c.GeometryAlignment = GeometryAlignment.Center;
        }

        public static void AliginRight(ModelInstance c)
        {
            c.GeometryAlignment = GeometryAlignment.Right;
        }

        public static void AlignTop(ModelInstance c)
        {
            c.GeometryAlignment = GeometryAlignment.Top;
        }

        /// <summary>
        /// Labels the solid's faces: this model keeps no face labels, so the solid stays as it is.
        /// </summary>
        public static void NameSolidFaceLabel(ISolid solid)
        {
        }

        /// <summary>
        /// The points, fixed in their order.
        /// </summary>
        public static IList<Point3D> Freeze(params Point3D[] points)
        {
            return points;
        }

        /// <summary>
        /// The section pushed square to its plane by the length.
        /// </summary>
        public static ISolid CreateExtrusionToPlaneFromFace(CalculationDocument doc, ICurveLoop face, double length)
        {
            return PiaoChuangSolids.Extrude(face, face.GetPlane().Normal * length);
        }

        /// <summary>
        /// The rectangle with the side from start to end and the length along X, pushed to the plane mirrored
        /// across Y = 0 (a board of twice the start's Y in thickness).
        /// </summary>
        public static ISolid CreateExtrusionToPlaneFromSolidCurve(Point3D start, double length, Point3D end)
        {
            var rectangle = FrameCreater.Chain(new CurveCreater().CreateLine(start, end),
                new CurveCreater().CreateLine(end, new Point3D(end.X + length, end.Y, end.Z)),
                new CurveCreater().CreateLine(new Point3D(end.X + length, end.Y, end.Z), new Point3D(start.X + length, start.Y, start.Z)));
            return PiaoChuangSolids.Extrude(rectangle, new XYZ(0, -2 * start.Y, 0));
        }
    }
}
