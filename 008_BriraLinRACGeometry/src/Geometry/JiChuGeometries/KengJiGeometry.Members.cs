/*
 * Sorts the faces of the pit foundation's original solid by the Z of the normal at each face's
 * centre into flat top faces, flat bottom faces, upright faces and sloping faces, then picks the
 * highest top face and the lowest bottom face. The edge loops of that highest top face are ranked
 * by total edge length: the longest becomes the outer boundary and the next becomes the inner one.
 * TranslateToGeometry hands a model instance to a geometry object and, when asked, has it read its
 * original solid straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    /// <summary>
    /// 坑基的面：原始实体的面分为水平顶面、水平底面、竖直面和斜面；最高的顶面给出坑口的内外边界。
    /// </summary>
    public partial class KengJiGeometry
    {
        /// <summary>
        /// 分析的构件。
        /// </summary>
        private ModelInstance Model
        {
            get { return CurrentModelInstance; }
        }

        private void _analysisFacesProperties()
        {
            // The four lists are rebuilt on each call, so they are empty rather than null when
            // there is no solid. The early return leaves TopMostFace, BottomMostFace and the two
            // loops as they were.
            TopFaces = new List<IPlanarFace>();
            BottomFaces = new List<IPlanarFace>();
            ItalicSideFaces = new List<IFace>();
            VerticalFaces = new List<IFace>();
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return;
            }
            foreach (var face in solid.Faces)
            {
                var normal = FaceUtils.GetFaceCenterPointNormal(face);
                var planarFace = face as IPlanarFace;
                // A face with no centre normal goes into none of the lists.
                if (normal == null)
                {
                    continue;
                }
                // Only planar faces can be top or bottom faces. A curved face whose centre normal
                // points straight up misses both tests and ends in ItalicSideFaces.
                if (planarFace != null && Math.Abs(normal.Z - 1.0) < GeometryUtils.AngleTolerance)
                {
                    TopFaces.Add(planarFace);
                }
                else if (planarFace != null && Math.Abs(normal.Z + 1.0) < GeometryUtils.AngleTolerance)
                {
                    BottomFaces.Add(planarFace);
                }
                else if (Math.Abs(normal.Z) < GeometryUtils.AngleTolerance)
                {
                    VerticalFaces.Add(face);
                }
                else
                {
                    ItalicSideFaces.Add(face);
                }
            }
            // A horizontal plane's Origin lies in that plane, so Origin.Z is the face's elevation.
            // The value is null when there are no top faces.
            TopMostFace = TopFaces.OrderByDescending(f => f.Origin.Z).FirstOrDefault();
            BottomMostFace = BottomFaces.OrderBy(f => f.Origin.Z).FirstOrDefault();
            if (TopMostFace != null)
            {
                // The outer boundary of the top is its longest loop; a second loop is the pit's opening.
                var loops = new List<IEdgeArray>();
                for (var i = 0; i < TopMostFace.EdgeLoops.Size; i++)
                {
                    loops.Add(TopMostFace.EdgeLoops.GetItem(i));
                }
                // Longest first, so an outer loop of 40 ft comes before an opening loop of 24 ft.
                // Equal lengths keep their edge-loop order, because OrderByDescending is stable.
                loops = loops.OrderByDescending(LoopLength).ToList();
                TopOutsideEdgeLoop = loops.FirstOrDefault();
                // This is null when the top has only one loop.
                TopInsideEdgeLoop = loops.Skip(1).FirstOrDefault();
            }
        }

        /// <summary>
        /// Sums each edge's ApproximateLength, so an empty loop gives 0.
        /// </summary>
        private static double LoopLength(IEdgeArray loop)
        {
            var length = 0.0;
            for (var i = 0; i < loop.Size; i++)
            {
                length += loop.GetItem(i).ApproximateLength;
            }
            return length;
        }
    }

    /// <summary>
    /// 模型构件到几何分析对象的转换。
    /// </summary>
    internal static class ToGeometryEntity
    {
        /// <summary>
        /// 让几何分析对象分析该构件：设定构件，analyseSolid 为真时随即分析原始实体。
        /// </summary>
        internal static void TranslateToGeometry(ModelInstance model, BaseGeometry geometry, bool analyseSolid)
        {
            geometry.CurrentModelInstance = model;
            if (analyseSolid)
            {
                // The returned solid is not kept here.
                geometry.GetOriginalSolid();
            }
        }
    }
}
