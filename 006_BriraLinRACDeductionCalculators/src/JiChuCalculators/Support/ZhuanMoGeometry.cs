using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The solid and face operations the brick-mould calculators build their extended solids with,
    /// over the model's geometry services (lengths in feet, as the model's).
    /// </summary>
    public static class SolidFaceOperations
    {
        /// <summary>Where the face is: its centre and its normal there.</summary>
        public static FaceLocation Location(this IFace face)
        {
            return new FaceLocation(FaceUtils.GetFaceCenter(face), FaceUtils.GetFaceCenterPointNormal(face) ?? XYZ.BasisZ);
        }

        /// <summary>The point moved by the vector.</summary>
        public static XYZ CreateTranslate(this XYZ point, XYZ vector)
        {
            return point + vector;
        }

        /// <summary>The vector scaled.</summary>
        public static XYZ CreateMultiply(this XYZ vector, double factor)
        {
            return vector * factor;
        }

        /// <summary>The distance from the point to the face's plane.</summary>
        public static double DistanceTo(this XYZ point, IFace face)
        {
            var location = face.Location();
            return Math.Abs((point - location.Origin).DotProduct(location.Normal));
        }

        /// <summary>The length of the curve.</summary>
        public static double Length(this ICurve curve)
        {
            return curve.Length;
        }

        /// <summary>The curve moved by the vector.</summary>
        public static ICurve CreateTransformed(this ICurve curve, XYZ vector)
        {
            var creation = Service<ICreationApplication>();
            return creation == null ? curve : curve.CreateTransformed(creation.NewTransformTranslation(vector));
        }

        /// <summary>The distance from the curve to the point.</summary>
        public static double DistanceTo(this ICurve curve, XYZ point)
        {
            return curve.Distance(point);
        }

        /// <summary>The loops of the face's edges.</summary>
        public static IEnumerable<IEdgeArray> Double(this IEdgeArrayArray loops)
        {
            return loops.Cast<IEdgeArray>();
        }

        /// <summary>The face and id an edge is referenced by.</summary>
        public static EdgeReferenceData GetReferenceData(this IEdge edge)
        {
            return new EdgeReferenceData(edge.GetFace(0), edge.Reference == null ? null : edge.Reference.ConvertToStableRepresentation(null));
        }

        /// <summary>The edge as a curve oriented along the face.</summary>
        public static ICurve AsCurveInFace(this IEdge edge, IFace face)
        {
            return edge.AsCurveFollowingFace(face);
        }

        /// <summary>Groups the items by a key.</summary>
        public static IEnumerable<IGrouping<TKey, T>> Grouping<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            return items.GroupBy(key);
        }

        /// <summary>The solid united with the other (itself when the union fails).</summary>
        public static ISolid CreateUnion(this ISolid solid, ISolid other)
        {
            return Boolean(solid, other, BooleanOperationsType.Union) ?? solid;
        }

        /// <summary>The part of the solid inside the other (itself when the intersection fails).</summary>
        public static ISolid CreateIntersection(this ISolid solid, ISolid other)
        {
            return Boolean(solid, other, BooleanOperationsType.Intersect) ?? solid;
        }

        /// <summary>The part of the solid on the side of the plane the curve lies on.</summary>
        public static ISolid CreateSplit(this ISolid solid, PlaneFace plane, ICurve curve)
        {
            var creation = Service<ICreationApplication>();
            if (creation == null || plane == null)
            {
                return solid;
            }
            var normal = plane.Location.Normal;
            var middle = curve == null ? plane.Location.Origin : curve.Evaluate(0.5, true);
            if ((middle - plane.Location.Origin).DotProduct(normal) < 0)
            {
                normal = -normal;
            }
            return SolidOperationUtils.CutByPlane(solid, creation.NewPlane(normal, plane.Location.Origin)) ?? solid;
        }

        /// <summary>
        /// Where the solid is first met going from the face's centre along its normal (within the
        /// tolerance).
        /// </summary>
        public static ApproachAnswer CalculateFirstApproachAnswer(this ISolid solid, IFace face, double?[] tolerances)
        {
            var creation = Service<ICreationApplication>();
            if (creation == null || solid == null || face == null)
            {
                return null;
            }
            var location = face.Location();
            var box = solid.GetBoundingBox();
            var reach = box == null ? 1000.0 : (box.Max - box.Min).GetLength() * 2.0 + 1.0;
            var ray = creation.NewLineBound(location.Origin, location.Origin + location.Normal * reach);
            var inside = solid.IntersectWithCurve(ray, creation.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode.CurveSegmentsInside));
            if (inside == null || inside.SegmentCount == 0)
            {
                return new ApproachAnswer(false, 0.0);
            }
            var tolerance = tolerances == null ? null : tolerances.LastOrDefault(t => t.HasValue);
            var hits = Enumerable.Range(0, inside.SegmentCount)
                .Select(i => inside.GetCurveSegment(i).GetEndPoint(0).DistanceTo(location.Origin))
                .Where(d => d > (tolerance ?? 0.0)).ToList();
            return hits.Count == 0 ? new ApproachAnswer(false, 0.0) : new ApproachAnswer(true, hits.Min());
        }

        /// <summary>The face extruded along the direction by the distance.</summary>
        public static ISolid CreateExtrusion(this IFace face, XYZ direction, double distance)
        {
            var utils = Service<IGeometryCreationUtilities>();
            return utils == null ? null : utils.CreateExtrusionGeometry(face.GetEdgesAsCurveLoops(), direction, distance);
        }

        /// <summary>The face extruded along the direction through the box.</summary>
        public static ISolid CreateExtrusion(this IFace face, XYZ direction, IBoundingBoxXYZ box)
        {
            var distance = box == null ? 0.0 : Math.Abs((box.Max - box.Min).DotProduct(direction.Normalize()));
            return face.CreateExtrusion(direction, distance);
        }

        /// <summary>The face extruded along the normal by the offset's length.</summary>
        public static ISolid CreateOffset(this IFace face, XYZ normal, XYZ offset)
        {
            return face.CreateExtrusion(normal, offset.GetLength());
        }

        /// <summary>The largest face of the solid looking along the direction, or null.</summary>
        public static IFace GetRepersentFace(this ISolid solid, XYZ direction)
        {
            return solid == null || solid.Faces == null ? null
                : solid.Faces.Cast<IFace>()
                    .Where(f =>
                    {
                        var n = FaceUtils.GetFaceCenterPointNormal(f);
                        return n != null && n.DotProduct(direction.Normalize()) > 1.0 - GeometryUtils.AngleTolerance;
                    })
                    .OrderByDescending(f => f.Area).FirstOrDefault();
        }

        /// <summary>The whole solid of the instance (all its segments).</summary>
        public static ISolid GetTotalSegmentSolid(this ModelInstance instance)
        {
            return instance == null || instance.Instance == null ? null : instance.Solid;
        }

        /// <summary>
        /// The components meeting the instance whose family is classified as given (its type's
        /// name contains the class).
        /// </summary>
        public static IList<ModelInstance> GetHostRelatedComponentInFamilyClassifiedAs(this ModelInstance instance, string classification)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c =>
            {
                var element = c.Instance;
                var type = element == null || element.Document == null ? null : element.Document.GetElement(element.GetTypeId());
                return type != null && type.Name != null && type.Name.Contains(classification);
            }).ToList();
        }

        private static ISolid Boolean(ISolid a, ISolid b, BooleanOperationsType operation)
        {
            var utils = Service<IBooleanOperationsUtils>();
            if (a == null || b == null || utils == null)
            {
                return null;
            }
            try
            {
                return utils.ExecuteBooleanOperation(a, b, operation);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        internal static T Service<T>() where T : class
        {
            return MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<T>();
        }
    }

    /// <summary>Where a face is: a point on it and its normal.</summary>
    public class FaceLocation
    {
        public FaceLocation(XYZ origin, XYZ normal)
        {
            Origin = origin;
            Normal = normal;
        }

        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }
    }

    /// <summary>A plane used as a face: where it is.</summary>
    public class PlaneFace
    {
        public PlaneFace(FaceLocation location)
        {
            Location = location;
        }

        public FaceLocation Location { get; private set; }

        /// <summary>The plane moved by the vector.</summary>
        public PlaneFace CreateTranslate(XYZ vector)
        {
            return new PlaneFace(new FaceLocation(Location.Origin + vector, Location.Normal));
        }
    }

    /// <summary>The face an edge bounds and its stable id.</summary>
    public class EdgeReferenceData
    {
        public EdgeReferenceData(IFace face, string id)
        {
            Face = face;
            GeometryObjectUniqueId = id;
        }

        public IFace Face { get; private set; }
        public string GeometryObjectUniqueId { get; private set; }
    }

    /// <summary>Whether a ray met a solid, and how far from its start.</summary>
    public class ApproachAnswer
    {
        public ApproachAnswer(bool hit, double distance)
        {
            IsHitResult = hit;
            HitDistance = distance;
        }

        public bool IsHitResult { get; private set; }
        public double HitDistance { get; private set; }
    }
}
