using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// Where a face of a solid looks: up, down or sideways.
    /// </summary>
    public enum IDFace
    {
        Side = 0,
        Top,
        Bottom
    }

    /// <summary>
    /// The measures the deduction calculators take of elements, solids, faces and curves, in mm.
    /// </summary>
    public static class GeometryObjectExtensions
    {
        private const double MmPerFoot = GeometryUtils.Feet2MilliMeter;

        /// <summary>The element's solids joined into one; null without a solid.</summary>
        public static ISolid Solid(this IElement element)
        {
            var solids = GeometryUtils.GetSolids(element);
            return solids.Count == 0 ? null : solids.UnionSolids();
        }

        /// <summary>The element as it is in the model (itself).</summary>
        public static IElement RawInstance(this IElement element)
        {
            return element;
        }

        /// <summary>What gives the element's solid.</summary>
        public static SolidGenerator SolidGenerator(this IElement element)
        {
            return new SolidGenerator(element);
        }

        /// <summary>What gives the element's solid and the direction it is seen from.</summary>
        public static BRepGenerator BRepGenerator(this IElement element)
        {
            return element == null ? null : new BRepGenerator { RawInstance = element, Normal = XYZ.BasisZ };
        }

        /// <summary>The normal of the solid's largest planar face (up without one).</summary>
        public static XYZ Normal(this ISolid solid)
        {
            var face = solid == null || solid.Faces == null ? null : solid.Faces.Cast<IFace>().OrderByDescending(f => f.Area).FirstOrDefault();
            return (face == null ? null : FaceUtils.GetFaceCenterPointNormal(face)) ?? XYZ.BasisZ;
        }

        /// <summary>The horizontal plane through the bottom of the solid.</summary>
        public static SolidPlane XYPlane(this ISolid solid)
        {
            var box = solid == null ? null : solid.GetBoundingBox();
            return new SolidPlane(box == null ? XYZ.Zero : box.Min, XYZ.BasisZ);
        }

        /// <summary>The centre of the face.</summary>
        public static XYZ CalcInnerPoint(this IFace face)
        {
            return FaceUtils.GetFaceCenter(face);
        }

        /// <summary>The area of the face, in mm².</summary>
        public static double CalcArea(this IFace face)
        {
            return face.Area * MmPerFoot * MmPerFoot;
        }

        /// <summary>Whether the face looks up, down or sideways.</summary>
        public static IDFace CalcDFaceResult(this IFace face)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face);
            if (normal == null)
            {
                return IDFace.Side;
            }
            return normal.Z > 1.0 - GeometryUtils.AngleTolerance ? IDFace.Top
                : normal.Z < -1.0 + GeometryUtils.AngleTolerance ? IDFace.Bottom : IDFace.Side;
        }

        /// <summary>The outer boundary of the face (its longest loop).</summary>
        public static CurveBoundary CalcOuterBoundary(this IFace face)
        {
            var loops = face.GetEdgesAsCurveLoops() ?? new List<ICurveLoop>();
            var outer = loops.OrderByDescending(loop => loop.Cast<ICurve>().Sum(c => c.Length)).FirstOrDefault();
            return new CurveBoundary(outer == null ? new List<ICurve>() : outer.Cast<ICurve>().ToList());
        }

        /// <summary>The length of the vector.</summary>
        public static double Length(this XYZ vector)
        {
            return vector.GetLength();
        }

        /// <summary>The bounding box of a solid or a curve, in mm.</summary>
        public static Box3d CalcBoundingBox(this IGeometryObject geometry)
        {
            return geometry.CalcBoundingBoxByOption(true, true, true);
        }

        /// <summary>
        /// The bounding box of a solid or a curve over the chosen axes, in mm (an axis not chosen has
        /// no extent).
        /// </summary>
        public static Box3d CalcBoundingBoxByOption(this IGeometryObject geometry, bool x, bool y, bool z)
        {
            var points = new List<XYZ>();
            var solid = geometry as ISolid;
            var curve = geometry as ICurve;
            if (solid != null)
            {
                var box = solid.GetBoundingBox();
                if (box != null)
                {
                    points.Add(box.Min);
                    points.Add(box.Max);
                }
            }
            else if (curve != null)
            {
                points.AddRange(curve.Tessellate() ?? new List<XYZ>());
            }
            return points.Count == 0 ? new Box3d(0, 0, 0)
                : new Box3d(x ? (points.Max(p => p.X) - points.Min(p => p.X)) * MmPerFoot : 0,
                    y ? (points.Max(p => p.Y) - points.Min(p => p.Y)) * MmPerFoot : 0,
                    z ? (points.Max(p => p.Z) - points.Min(p => p.Z)) * MmPerFoot : 0);
        }
    }

    /// <summary>
    /// The extents of a bounding box, in mm.
    /// </summary>
    public class Box3d
    {
        private readonly double _dx;
        private readonly double _dy;
        private readonly double _dz;

        public Box3d(double dx, double dy, double dz)
        {
            _dx = dx;
            _dy = dy;
            _dz = dz;
        }

        public double Height()
        {
            return _dz;
        }

        public double Volume()
        {
            return _dx * _dy * _dz;
        }
    }

    /// <summary>
    /// A closed boundary of curves.
    /// </summary>
    public class CurveBoundary
    {
        private readonly IList<ICurve> _curves;

        public CurveBoundary(IList<ICurve> curves)
        {
            _curves = curves;
        }

        /// <summary>The length of the boundary, in mm.</summary>
        public double CalcLength()
        {
            return _curves.Sum(c => c.Length) * GeometryUtils.Feet2MilliMeter;
        }
    }

    /// <summary>
    /// What gives an element's solid.
    /// </summary>
    public class SolidGenerator
    {
        private readonly IElement _element;

        public SolidGenerator(IElement element)
        {
            _element = element;
        }

        /// <summary>The element's solid.</summary>
        public ISolid Result
        {
            get { return _element == null ? null : _element.Solid(); }
        }
    }

    /// <summary>
    /// What gives an element's solid, and the direction it is seen from.
    /// </summary>
    public class BRepGenerator
    {
        public IElement RawInstance { get; set; }
        public XYZ Normal { get; set; }

        public SolidGenerator SolidGenerator
        {
            get { return new SolidGenerator(RawInstance); }
        }
    }
}
