using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using Utilities = BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The side of its chord an arc bulges to: toward +X or -X.
    /// </summary>
    public enum StartXType
    {
        PositiveX,
        NegativeX
    }

    public partial class CalculationDocument
    {
        public CurveCreater CurveCreater
        {
            get { return new CurveCreater(); }
        }

        public FrameCreater FrameCreater
        {
            get { return new FrameCreater(); }
        }

        public TransformCreater TransformCreater
        {
            get { return new TransformCreater(); }
        }

        public ExtrusionCreater ExtrusionCreater
        {
            get { return new ExtrusionCreater(); }
        }

        internal static ICreationApplication Creation
        {
            get { return MefContainer.Container.GetExportedValue<ICreationApplication>(); }
        }
    }

    /// <summary>
    /// Builds lines and arcs.
    /// </summary>
    public class CurveCreater
    {
        public ICurve CreateLine(Point3D start, Point3D end)
        {
            return CalculationDocument.Creation.NewLineBound(start.ToXYZ(), end.ToXYZ());
        }

        /// <summary>
        /// The curve moved by the vector.
        /// </summary>
        public ICurve MoveCurve(ICurve curve, Point3D move)
        {
            return curve.CreateTransformed(CalculationDocument.Creation.NewTransformTranslation(move.ToXYZ()));
        }

        /// <summary>
        /// The arc of the radius from start to end, bulging off its chord along X (from the origin's X) to the side;
        /// a half circle where the radius is shorter than half the chord.
        /// </summary>
        public ICurve CreateArc(Point3D start, Point3D end, Point3D origin, double radius, StartXType side)
        {
            var half = start.ToXYZ().DistanceTo(end.ToXYZ()) / 2;
            var sagitta = radius > half ? radius - Math.Sqrt(radius * radius - half * half) : half;
            var middle = (start.ToXYZ() + end.ToXYZ()) / 2;
            var x = origin.X + (side == StartXType.PositiveX ? sagitta : -sagitta);
            return CalculationDocument.Creation.NewArc(start.ToXYZ(), end.ToXYZ(), new XYZ(x, middle.Y, middle.Z));
        }
    }

    /// <summary>
    /// The ends of a curve.
    /// </summary>
    public static class CurveEnds
    {
        public static XYZ StartPoint(this ICurve curve)
        {
            return curve.GetEndPoint(0);
        }

        public static XYZ EndPoint(this ICurve curve)
        {
            return curve.GetEndPoint(1);
        }
    }

    /// <summary>
    /// An edge of an edge loop: its curve (Value).
    /// </summary>
    public class EdgeOfLoop
    {
        public EdgeOfLoop(ICurve curve)
        {
            Value = curve;
        }

        public ICurve Value { get; private set; }
    }

    /// <summary>
    /// A closed loop of edges (a section).
    /// </summary>
    public class EdgeLoop
    {
        public EdgeLoop(ICurveLoop loop)
        {
            Loop = loop;
            Curves = loop.Cast<ICurve>().ToList();
        }

        internal EdgeLoop(IList<ICurve> curves)
        {
            Curves = curves;
        }

        public ICurveLoop Loop { get; private set; }

        public IList<ICurve> Curves { get; private set; }

        public int EdgeCount
        {
            get { return Curves.Count; }
        }

        public EdgeOfLoop GetEdge(int index)
        {
            return new EdgeOfLoop(Curves[index]);
        }

        /// <summary>
        /// Whether one of the edges runs between the curve's ends.
        /// </summary>
        public bool IncludeCurve(ICurve curve)
        {
            return Curves.Any(c => c.GetEndPoint(0).IsAlmostEqualTo(curve.GetEndPoint(0)) && c.GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(1))
                || c.GetEndPoint(0).IsAlmostEqualTo(curve.GetEndPoint(1)) && c.GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0)));
        }
    }

    /// <summary>
    /// The sections a frame of curves bounds.
    /// </summary>
    public class CurveFrame
    {
        public CurveFrame(IList<EdgeLoop> loops)
        {
            Loops = loops;
        }

        public IList<EdgeLoop> Loops { get; private set; }

        /// <summary>
        /// The first of its sections that passes the test; null where none.
        /// </summary>
        public EdgeLoop FindFace(Func<object, bool> test)
        {
            return Loops.FirstOrDefault(l => test(l));
        }
    }

    /// <summary>
    /// Builds solids from sections.
    /// </summary>
    public class ExtrusionCreater
    {
        /// <summary>
        /// The section pushed square to its plane by the distance; to both sides by half of it where both is set.
        /// </summary>
        public ISolid CreateExtrusionBetween(EdgeLoop face, double distance, bool both)
        {
            var normal = face.Loop.GetPlane().Normal;
            var start = both ? -distance / 2 : 0;
            var curves = face.Curves;
            return SolidBuilds.Build(t =>
            {
                var move = CalculationDocument.Creation.NewTransformTranslation(normal * start);
                var all = t == null ? move : t.Multiply(move);
                return MefContainer.Container.GetExportedValue<Utilities.IGeometryCreationUtilities>().CreateExtrusionGeometry(
                    new List<ICurveLoop> { CalculationDocument.Creation.NewCurveLoop(curves.Select(c => c.CreateTransformed(all)).ToList()) },
                    all.OfVector(normal), distance);
            });
        }
    }

    /// <summary>
    /// Builds closed sections (curve loops) from curves.
    /// </summary>
    public class FrameCreater
    {
        /// <summary>
        /// The rectangle of the four curves (a curve given twice taken once; two opposite sides joined at their ends).
        /// </summary>
        public CurveFrame CreateRectFrame(ICurve curve, ICurve curve1, ICurve curve2, ICurve curve3)
        {
            var sides = new List<ICurve>();
            foreach (var side in new[] { curve, curve1, curve2, curve3 })
            {
                if (!new EdgeLoop(sides).IncludeCurve(side))
                {
                    sides.Add(side);
                }
            }
            return new CurveFrame(new List<EdgeLoop> { new EdgeLoop(Chain(sides.ToArray())) });
        }

        /// <summary>
        /// The section bounded by a line, a curve and two more lines.
        /// </summary>
        public ICurveLoop CreateCrossSectionCCL(ICurve line, ICurve curve, ICurve line1, ICurve line2)
        {
            return Chain(line, curve, line1, line2);
        }

        /// <summary>
        /// The gap section between the curve and the line, on the side of the line the curve lies above.
        /// </summary>
        public ICurveLoop CreateGapSectionAbove(ICurve curve, ICurve line)
        {
            return Chain(curve, line);
        }

        /// <summary>
        /// The gap section between the curve and the line, on the side of the line the curve lies below.
        /// </summary>
        public ICurveLoop CreateGapSectionBelow(ICurve curve, ICurve line)
        {
            return Chain(line, curve);
        }

        /// <summary>
        /// The curves joined end to start (a curve turned where its end is the nearer to the chain's; a line put in
        /// where it does not meet the chain), closed by a line back to the start.
        /// </summary>
        public static ICurveLoop Chain(params ICurve[] curves)
        {
            var app = CalculationDocument.Creation;
            var chain = new List<ICurve>();
            foreach (var curve in curves.Where(c => c != null))
            {
                var next = curve;
                if (chain.Count > 0)
                {
                    var end = chain.Last().GetEndPoint(1);
                    if (next.GetEndPoint(1).DistanceTo(end) < next.GetEndPoint(0).DistanceTo(end))
                    {
                        next = next.CreateReversed();
                    }
                    if (!next.GetEndPoint(0).IsAlmostEqualTo(end))
                    {
                        chain.Add(app.NewLineBound(end, next.GetEndPoint(0)));
                    }
                }
                chain.Add(next);
            }
            if (chain.Count > 0 && !chain.Last().GetEndPoint(1).IsAlmostEqualTo(chain[0].GetEndPoint(0)))
            {
                chain.Add(app.NewLineBound(chain.Last().GetEndPoint(1), chain[0].GetEndPoint(0)));
            }
            return app.NewCurveLoop(chain);
        }
    }

    /// <summary>
    /// Builds moves and turns.
    /// </summary>
    public class TransformCreater
    {
        public ITransform CreateTranslation(Point3D move)
        {
            return CalculationDocument.Creation.NewTransformTranslation(move.ToXYZ());
        }

        /// <summary>
        /// A turn about the Z axis by the angle (degrees) clockwise.
        /// </summary>
        public ITransform CreateRotationTransformCW(double angle)
        {
            return CalculationDocument.Creation.NewTransformRotation(XYZ.BasisZ, -angle * Math.PI / 180);
        }
    }
}
