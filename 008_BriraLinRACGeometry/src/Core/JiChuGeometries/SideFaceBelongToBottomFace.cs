/*
 * Pairs each side face of a solid with a bottom face it shares an edge with. FaceDirectionStatus
 * wraps FaceUtils.GetFaceDirection as three tests. SideBelongToBottomFaceHelper uses them to split
 * the solid's faces into bottom and side groups, then tests each side face against the bottom
 * faces through SharesEdge. Each match is stored as a private SideFaceBelongToBottomFace pair,
 * which callers see only through ISideFaceBelongToBottomFace.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    /// <summary>
    /// 属于某个底面的侧面：与底面共有一条边的侧面。
    /// </summary>
    public interface ISideFaceBelongToBottomFace
    {
        IFace GetSideFace();

        IFace GetBottomFace();
    }

    /// <summary>
    /// 面的朝向判断。
    /// </summary>
    public static class FaceDirectionStatus
    {
        /// <summary>
        /// 是否底面（法线朝下，不竖直）。
        /// </summary>
        public static bool IsBottomFace(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Bottom;
        }

        /// <summary>
        /// 是否顶面（法线朝上，不竖直）。
        /// </summary>
        public static bool IsTopFace(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Top;
        }

        /// <summary>
        /// 是否侧面（法线水平）。
        /// </summary>
        public static bool IsSideFace(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Side;
        }
    }

    /// <summary>
    /// 侧面与底面的从属：侧面与底面共有一条边（底面的某条边的两端和中点都落在侧面上）时，侧面属于该底面。
    /// </summary>
    public static class SideBelongToBottomFaceHelper
    {
        /// <summary>
        /// 实体中属于底面的侧面（键为侧面与其底面的对，值为底面）；没有这样的侧面时为false。
        /// </summary>
        public static bool IsBelongToBottomFace(ISolid solid, out Dictionary<ISideFaceBelongToBottomFace, IFace> sideFacesBelongToBottomFace)
        {
            // The dictionary is created before any check, so callers get an empty, non-null
            // dictionary even when the result is false.
            sideFacesBelongToBottomFace = new Dictionary<ISideFaceBelongToBottomFace, IFace>();
            if (solid == null)
            {
                return false;
            }
            var faces = solid.Faces.ToList();
            var bottomFaces = faces.Where(FaceDirectionStatus.IsBottomFace).ToList();
            var sideFaces = faces.Where(FaceDirectionStatus.IsSideFace).ToList();
            foreach (var sideFace in sideFaces)
            {
                // Only the first bottom face that shares an edge is kept. A side face touching two
                // bottom faces is paired with whichever comes first in the solid's face order.
                var bottomFace = bottomFaces.FirstOrDefault(bottom => SharesEdge(bottom, sideFace));
                if (bottomFace != null)
                {
                    // Each key is a new pair object without overridden equality, so Add cannot hit
                    // a duplicate key. The value repeats the pair's bottom face.
                    sideFacesBelongToBottomFace.Add(new SideFaceBelongToBottomFace(sideFace, bottomFace), bottomFace);
                }
            }
            return sideFacesBelongToBottomFace.Count > 0;
        }

        private static bool SharesEdge(IFace bottomFace, IFace sideFace)
        {
            foreach (var loop in bottomFace.GetEdgesAsCurveLoops())
            {
                foreach (var curve in loop)
                {
                    // Both end points and the normalized midpoint must lie on the side face.
                    // Checking the midpoint rejects an edge whose ends touch the side face but
                    // whose middle bows away from it.
                    if (FaceUtils.IsOnFace(sideFace, curve.GetEndPoint(0))
                        && FaceUtils.IsOnFace(sideFace, curve.GetEndPoint(1))
                        && FaceUtils.IsOnFace(sideFace, curve.Evaluate(0.5, true)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private sealed class SideFaceBelongToBottomFace : ISideFaceBelongToBottomFace
        {
            private readonly IFace m_sideFace;
            private readonly IFace m_bottomFace;

            internal SideFaceBelongToBottomFace(IFace sideFace, IFace bottomFace)
            {
                m_sideFace = sideFace;
                m_bottomFace = bottomFace;
            }

            public IFace GetSideFace()
            {
                return m_sideFace;
            }

            public IFace GetBottomFace()
            {
                return m_bottomFace;
            }
        }
    }
}
