using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GIS.Geometry2D;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Stuff.Common
{
    /// <summary>
    /// Tolerances of the finish calculations.
    /// </summary>
    public static class Constant
    {
        public static class 力学计算精度
        {
            /// <summary>Two heights closer than this (in feet) are the same.</summary>
            public const double 距离精度 = 1e-6;
        }
    }

    /// <summary>
    /// A region of finish material: its outline in plan (the boundary lines and faces of its
    /// Brep), its top and bottom levels, its height and volume (model units).
    /// </summary>
    public class GeneralMaterial
    {
        public GeneralMaterial(MaterialBrep brep, double top, double bottom, double volume)
        {
            Brep = brep;
            Levels = new List<Vector> { new Vector(0, 0, top), new Vector(0, 0, bottom) };
            Volume = volume;
        }

        public MaterialBrep Brep { get; private set; }

        /// <summary>The top level ([0]) and the bottom level ([1]).</summary>
        public IList<Vector> Levels { get; private set; }

        public double Height
        {
            get { return Levels[0].Z - Levels[1].Z; }
        }

        public double Volume { get; private set; }

        /// <summary>
        /// The region of the element's solid: its bottom face's outline, from its bottom to its top.
        /// </summary>
        public static GeneralMaterial FromElement(IElement element)
        {
            var solid = element == null ? null : element.Solid();
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null)
            {
                return null;
            }
            var bottom = solid.Faces.Cast<IFace>().Where(f => f.CalcDFaceResult() == IDFace.Bottom)
                .OrderBy(f => FaceUtils.GetFaceCenter(f).Z).FirstOrDefault();
            return new GeneralMaterial(MaterialBrep.FromFace(bottom), box.Max.Z, box.Min.Z, solid.Volume);
        }

        public object Clone()
        {
            return new GeneralMaterial(Brep.Clone(), Levels[0].Z, Levels[1].Z, Volume);
        }

        /// <summary>Runs the outline the other way.</summary>
        public void Reverse()
        {
            Brep.Reverse();
        }

        /// <summary>Moves the region down so that its bottom lies on the plane (raised by the offset).</summary>
        public void DownToGivenPlane(Plane plane, double offset)
        {
            var height = Height;
            var bottom = plane.Origin.Z + offset;
            Levels = new List<Vector> { new Vector(0, 0, bottom + height), new Vector(0, 0, bottom) };
            Brep.MoveTo(bottom);
        }
    }

    /// <summary>
    /// The outline of a region: its edges, and its faces grouped in shells.
    /// </summary>
    public class MaterialBrep
    {
        public MaterialBrep(IList<BrepEdge> edges, IList<BrepFace> faces)
        {
            Edges = edges.ToList();
            Faces = faces.ToList();
        }

        public List<BrepEdge> Edges { get; private set; }

        public List<BrepFace> Faces { get; private set; }

        /// <summary>The faces, one shell.</summary>
        public List<List<BrepFace>> BrepShells
        {
            get { return new List<List<BrepFace>> { Faces }; }
        }

        /// <summary>The outline of the face: one edge per straight or curved edge, its loops as boundaries.</summary>
        public static MaterialBrep FromFace(IFace face)
        {
            var edges = new List<BrepEdge>();
            var boundaries = new List<BrepBoundary>();
            foreach (var loop in face == null ? new List<ICurveLoop>() : face.GetEdgesAsCurveLoops())
            {
                var points = new List<XYZ>();
                foreach (var curve in loop)
                {
                    var start = ToVector(curve.GetEndPoint(0));
                    var end = ToVector(curve.GetEndPoint(1));
                    var arc = curve as IArc;
                    edges.Add(new BrepEdge(arc == null ? (Curve)new BLine(start, end) : new ArcCurve(start, end, arc.Radius)));
                    points.Add(curve.GetEndPoint(0));
                }
                boundaries.Add(new BrepBoundary(SignedArea(points)));
            }
            return new MaterialBrep(edges, new List<BrepFace> { new BrepFace(boundaries) });
        }

        public MaterialBrep Clone()
        {
            return new MaterialBrep(Edges.Select(e => new BrepEdge(e.Curve.Clone())).ToList(),
                Faces.Select(f => new BrepFace(f.Boundaries.Select(b => new BrepBoundary(b.Area)).ToList())).ToList());
        }

        internal void Reverse()
        {
            foreach (var edge in Edges)
            {
                edge.Curve.Reverse();
            }
            foreach (var boundary in Faces.SelectMany(f => f.Boundaries))
            {
                boundary.Area = -boundary.Area;
            }
        }

        internal void MoveTo(double z)
        {
            for (var i = 0; i < Edges.Count; i++)
            {
                var c = Edges[i].Curve;
                var start = new Vector(c.PointAtStartPoint.X, c.PointAtStartPoint.Y, z);
                var end = new Vector(c.PointAtEndPoint.X, c.PointAtEndPoint.Y, z);
                Edges[i] = new BrepEdge(c.Radius == 0 ? (Curve)new BLine(start, end) : new ArcCurve(start, end, c.Radius));
            }
        }

        private static Vector ToVector(XYZ p)
        {
            return new Vector(p.X, p.Y, p.Z);
        }

        private static double SignedArea(IList<XYZ> points)
        {
            var area = 0.0;
            for (var i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2.0;
        }
    }

    /// <summary>An edge of an outline.</summary>
    public class BrepEdge
    {
        public BrepEdge(Curve curve)
        {
            Curve = curve;
        }

        public Curve Curve { get; private set; }
    }

    /// <summary>A face of an outline: its boundaries (the outer one first).</summary>
    public class BrepFace
    {
        public BrepFace(IList<BrepBoundary> boundaries)
        {
            Boundaries = boundaries.ToList();
        }

        public List<BrepBoundary> Boundaries { get; private set; }

        /// <summary>The face itself, as the one face of its part.</summary>
        public List<BrepFace> Faces
        {
            get { return new List<BrepFace> { this }; }
        }
    }

    /// <summary>A closed boundary: its signed plan area (positive counter-clockwise) and direction.</summary>
    public class BrepBoundary
    {
        public BrepBoundary(double area)
        {
            Area = area;
        }

        public double Area { get; internal set; }

        public LinearDirection Direction
        {
            get { return Area >= 0 ? LinearDirection.CCW : LinearDirection.CW; }
        }
    }
}
