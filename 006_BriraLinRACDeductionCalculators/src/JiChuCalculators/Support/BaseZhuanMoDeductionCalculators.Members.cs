using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    public partial class BaseZhuanMoDeductionCalculators
    {
        /// <summary>The edges of one loop.</summary>
        protected static IEnumerable<IEdge> GetEdges(IEdgeArray loop)
        {
            return loop.Cast<IEdge>();
        }

        /// <summary>The id an edge is known by (its stable reference).</summary>
        protected static string GetSameCurveID(IEdge edge)
        {
            return edge.GetReferenceData().GeometryObjectUniqueId;
        }

        /// <summary>The face split into its regions (itself when it has none).</summary>
        protected static IEnumerable<IFace> SplitOpenFaceContours(IFace face)
        {
            if (face == null)
            {
                return new List<IFace>();
            }
            var regions = face.HasRegions ? face.GetRegions() : null;
            return regions == null || regions.Count == 0 ? new List<IFace> { face } : regions;
        }

        /// <summary>The plane of the face, to split the solid with.</summary>
        protected static PlaneFace CreateAssistFace(IFace face, ISolid solid)
        {
            return new PlaneFace(face.Location());
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class EdgeIdExtensions
    {
        /// <summary>The face and id a face is referenced by.</summary>
        public static EdgeReferenceData GetReferenceData(this IFace face)
        {
            return new EdgeReferenceData(face, face.Reference == null ? null : face.Reference.ConvertToStableRepresentation(null));
        }

        /// <summary>The edge of the face known by the id, as a curve along the face; null when none.</summary>
        public static ICurve AsCurveInFace(this string edgeId, IFace face)
        {
            var edge = face == null || face.EdgeLoops == null ? null
                : face.EdgeLoops.Cast<IEdgeArray>().SelectMany(l => l.Cast<IEdge>())
                    .FirstOrDefault(e => e.GetReferenceData().GeometryObjectUniqueId == edgeId);
            return edge == null ? null : edge.AsCurveFollowingFace(face);
        }
    }
}
