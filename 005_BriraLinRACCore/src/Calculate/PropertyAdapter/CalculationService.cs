using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Utility.ExceptionHandling;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What a calculation may call on: a geometry kernel over the model's solids and curves, and a
    /// log of the problems found (kept on the instance being calculated).
    /// </summary>
    public class CalculationService
    {
        private readonly CalculatorOptions _options;

        public CalculationService(CalculatorOptions options)
        {
            _options = options;
            RhinoDotNet = new GeometryKernel();
        }

        /// <summary>The application the calculation runs in: its journal.</summary>
        public ServiceApplication App
        {
            get { return new ServiceApplication(_options); }
        }

        /// <summary>The geometry kernel.</summary>
        public GeometryKernel RhinoDotNet { get; private set; }

        /// <summary>
        /// Records a problem on the instance being calculated.
        /// </summary>
        public void AddErrors(string source, CalcException exception)
        {
            var instance = _options.CurrentInstance;
            if (instance == null || exception == null)
            {
                return;
            }
            instance.CalcException.Add(exception);
            instance.MyRuntimeProperties.Log(string.IsNullOrEmpty(source) ? exception.Message : source + ": " + exception.Message);
        }
    }

    /// <summary>The application a calculation runs in.</summary>
    public class ServiceApplication
    {
        public ServiceApplication(CalculatorOptions options)
        {
            Application = new CalculationJournal(options);
        }

        public CalculationJournal Application { get; private set; }
    }

    /// <summary>The journal of a calculation: lines go to the calculated instance's log.</summary>
    public class CalculationJournal
    {
        private readonly CalculatorOptions _options;

        public CalculationJournal(CalculatorOptions options)
        {
            _options = options;
        }

        public void WriteJournal(string text, int level)
        {
            if (_options.CurrentInstance != null)
            {
                _options.CurrentInstance.MyRuntimeProperties.Log(text);
            }
        }
    }

    /// <summary>
    /// Solids, faces, curves and the surfaces curves bound, combined by the model's Boolean
    /// operations.
    /// </summary>
    public class GeometryKernel
    {
        /// <summary>
        /// Combines each of the first geometries with each of the second: two solids by the Boolean
        /// operation (empty results dropped); for an intersection, a curve with a solid gives the
        /// curve's pieces inside the solid, a curve with a face the curve where it meets the face,
        /// and a surface the same for each curve bounding it.
        /// </summary>
        public IList<IGeometryObject> BrepUnion(IEnumerable<object> first, IEnumerable<object> second, BooleanOperationsType operation, double tolerance)
        {
            var results = new List<IGeometryObject>();
            foreach (var a in Expand(first))
            {
                foreach (var b in Expand(second))
                {
                    results.AddRange(Combine(a, b, operation));
                }
            }
            return results;
        }

        /// <summary>A surface through a network of curves (or the curves of surfaces).</summary>
        public CurveSurface CreateCurveNetworkSrf(IEnumerable<object> curves)
        {
            return new CurveSurface(Expand(curves).OfType<ICurve>());
        }

        /// <summary>The planar surface the curves bound.</summary>
        public CurveSurface CreatePlanarSrf(IEnumerable<ICurve> curves)
        {
            return new CurveSurface(curves.Where(c => c != null));
        }

        /// <summary>
        /// The first surface seen from the second: the first surface's curves that lie in the
        /// second's plan range (their bounding boxes overlapping in X and Y).
        /// </summary>
        public IList<object> RhinoProject(CurveSurface surface, CurveSurface target)
        {
            return surface.Curves.Where(c => target.Curves.Any(t => OverlapInPlan(c, t))).Cast<object>().ToList();
        }

        private static IEnumerable<object> Expand(IEnumerable<object> items)
        {
            foreach (var item in items ?? Enumerable.Empty<object>())
            {
                var surface = item as CurveSurface;
                if (surface != null)
                {
                    foreach (var curve in surface.Curves)
                    {
                        yield return curve;
                    }
                }
                else if (item != null)
                {
                    yield return item;
                }
            }
        }

        private static IEnumerable<IGeometryObject> Combine(object a, object b, BooleanOperationsType operation)
        {
            var solidA = a as ISolid;
            var solidB = b as ISolid;
            if (solidA != null && solidB != null)
            {
                var utils = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IBooleanOperationsUtils>();
                ISolid result = null;
                try
                {
                    result = utils == null ? null : utils.ExecuteBooleanOperation(solidA, solidB, operation);
                }
                catch (InvalidOperationException)
                {
                }
                if (result != null && result.Volume > 0.0)
                {
                    yield return result;
                }
                yield break;
            }
            if (operation != BooleanOperationsType.Intersect)
            {
                yield break;
            }
            var plane = a as SolidPlane ?? b as SolidPlane;
            var planeFace = a as IFace ?? b as IFace;
            if (plane != null && planeFace != null)
            {
                foreach (var loop in planeFace.GetEdgesAsCurveLoops() ?? new List<ICurveLoop>())
                {
                    foreach (var edge in loop.Where(e => plane.Crosses(e)))
                    {
                        yield return edge;
                    }
                }
                yield break;
            }
            var curve = a as ICurve ?? b as ICurve;
            var solid = solidA ?? solidB;
            var face = a as IFace ?? b as IFace;
            if (curve != null && solid != null)
            {
                var creation = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<ICreationApplication>();
                var inside = creation == null ? null
                    : solid.IntersectWithCurve(curve, creation.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode.CurveSegmentsInside));
                for (var i = 0; inside != null && i < inside.SegmentCount; i++)
                {
                    yield return inside.GetCurveSegment(i);
                }
            }
            else if (curve != null && face != null && face.Intersect(curve) == SetComparisonResult.Overlap)
            {
                yield return curve;
            }
        }

        private static bool OverlapInPlan(ICurve a, ICurve b)
        {
            var pa = new[] { a.GetEndPoint(0), a.GetEndPoint(1) };
            var pb = new[] { b.GetEndPoint(0), b.GetEndPoint(1) };
            return pa.Min(p => p.X) <= pb.Max(p => p.X) && pb.Min(p => p.X) <= pa.Max(p => p.X)
                   && pa.Min(p => p.Y) <= pb.Max(p => p.Y) && pb.Min(p => p.Y) <= pa.Max(p => p.Y);
        }
    }

    /// <summary>
    /// A plane by a point on it and its normal.
    /// </summary>
    public class SolidPlane
    {
        public SolidPlane(XYZ origin, XYZ normal)
        {
            Origin = origin;
            Normal = normal;
        }

        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }

        /// <summary>
        /// Whether the curve meets the plane (its ends on the plane or on both sides of it).
        /// </summary>
        public bool Crosses(ICurve curve)
        {
            const double tolerance = 1e-6;
            var d0 = (curve.GetEndPoint(0) - Origin).DotProduct(Normal);
            var d1 = (curve.GetEndPoint(1) - Origin).DotProduct(Normal);
            return System.Math.Abs(d0) < tolerance || System.Math.Abs(d1) < tolerance || d0 * d1 < 0;
        }
    }

    /// <summary>
    /// A surface given by the curves that bound it.
    /// </summary>
    public class CurveSurface
    {
        public CurveSurface(IEnumerable<ICurve> curves)
        {
            Curves = curves.ToList();
        }

        public IList<ICurve> Curves { get; private set; }
    }
}
