using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// Edges and faces built from curves, for the faces a stair run's treads give.
    /// </summary>
    internal static class SolidGeometryUtils
    {
        /// <summary>
        /// The edge lying on the line: an edge of a thin prism standing on it (null for another curve).
        /// </summary>
        internal static IEdge BuildEdge(ICurve curve)
        {
            var start = curve.GetEndPoint(0);
            var end = curve.GetEndPoint(1);
            var across = CurveUtils.GetPerpendicular(end - start) * FaceUtils.DefaultFaceSolidThickness;
            var normal = (end - start).CrossProduct(across).Normalize();
            var prism = SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { new List<XYZ> { start, end, end + across, start + across } }, normal, FaceUtils.DefaultFaceSolidThickness);
            return prism.Edges.Cast<IEdge>().FirstOrDefault(e =>
            {
                var c = e.AsCurve();
                return (c.GetEndPoint(0).IsAlmostEqualTo(start) && c.GetEndPoint(1).IsAlmostEqualTo(end))
                    || (c.GetEndPoint(0).IsAlmostEqualTo(end) && c.GetEndPoint(1).IsAlmostEqualTo(start));
            });
        }

        internal static IEdgeArray BuildEdgeArray(params IEdge[] edges)
        {
            return new EdgeList(edges.Where(e => e != null));
        }

        /// <summary>
        /// The faces the edges sweep moving by the vector (one per straight edge); null when none is swept.
        /// </summary>
        internal static List<IFace> ExtrudeFromProfile(IEdgeArray edges, XYZ vector)
        {
            if (vector.GetLength() <= GeometryUtils.LengthTolerance)
            {
                return null;
            }
            var faces = new List<IFace>();
            foreach (var curve in edges.Select(e => e.AsCurve()).OfType<ILine>())
            {
                var start = curve.GetEndPoint(0);
                var end = curve.GetEndPoint(1);
                var normal = (end - start).CrossProduct(vector).Normalize();
                // A thin prism behind the swept rectangle: its face in the rectangle's plane is the face.
                var prism = SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { new List<XYZ> { start, end, end + vector, start + vector } }, normal.Negate(), FaceUtils.DefaultFaceSolidThickness);
                faces.AddRange(prism.Faces.Cast<IFace>().Where(f => ExtrusionAnalyzerServices.Looks(f, normal, Tolerance.Angle)));
            }
            return faces.Count == 0 ? null : faces;
        }

        /// <summary>
        /// The curve less a vertex tolerance at each end; null when nothing is left.
        /// </summary>
        internal static ICurve Subtract(ICurve curve)
        {
            var start = curve.GetEndPoint(0);
            var end = curve.GetEndPoint(1);
            if (!(curve is ILine) || start.DistanceTo(end) <= 2.0 * Tolerance.Vertex)
            {
                return null;
            }
            var direction = (end - start).Normalize();
            return GeometryServices.CreationApplication.NewLineBound(start + direction * Tolerance.Vertex, end - direction * Tolerance.Vertex);
        }

        /// <summary>
        /// A solid of its own (a copy).
        /// </summary>
        internal static ISolid GetSolidFromElement(ISolid solid)
        {
            return solid == null ? null : solid.Clone();
        }

        /// <summary>
        /// The normal of the face (its Z basis at the middle of its parameter box).
        /// </summary>
        internal static XYZ GetBasisZ(this IFace face)
        {
            return face.FaceNormal();
        }

        internal static ISolid Union(this IBooleanOperationsUtils booleans, ISolid first, ISolid second)
        {
            return booleans.ExecuteBooleanOperation(first, second, BooleanOperationsType.Union);
        }

        /// <summary>
        /// The solids joined by the operation in their order; null for none.
        /// </summary>
        internal static ISolid CreateResult(this IBooleanOperationsUtils booleans, IList<ISolid> solids, BooleanOperationsType type)
        {
            ISolid result = null;
            foreach (var solid in solids.Where(s => s != null))
            {
                result = result == null ? solid.Clone() : booleans.ExecuteBooleanOperation(result, solid, type);
            }
            return result;
        }

        /// <summary>
        /// Edges gathered here (not a face's loop).
        /// </summary>
        private class EdgeList : IEdgeArray
        {
            private readonly List<IEdge> _edges;

            internal EdgeList(IEnumerable<IEdge> edges)
            {
                _edges = edges.ToList();
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool IsEmpty
            {
                get { return _edges.Count == 0; }
            }

            public int Size
            {
                get { return _edges.Count; }
            }

            public IEdge GetItem(int p0)
            {
                return _edges[p0];
            }

            public IEnumerator<IEdge> GetEnumerator()
            {
                return _edges.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _edges.GetEnumerator();
            }

            public void Dispose()
            {
            }
        }
    }
}
