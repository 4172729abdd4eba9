/*
 * Sorts the faces of the original solid once into top, bottom and side lists using
 * FaceUtils.GetFaceDirection, and derives a thickness from them. The lists are filled on first use
 * by any of the three properties or by AnalysisGeometryItself. Hd builds on TopFaces, so the
 * thickness always reads the same sorted faces. Neither result is reset by Clear.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 面类构件（板、筏板、自定义面）的几何：原始实体的面按法线分为顶面、底面和侧面，厚度取体积除以顶面面积。
    /// </summary>
    public abstract class FaceComponentGeometry : BaseGeometry, IFaceComponentGeometry
    {
        private IList<IFace> m_topFaces;
        private IList<IFace> m_bottomFaces;
        private IList<IFace> m_sideFaces;
        /// <summary>
        /// Null until Hd is first read; after that the value is kept, even when it is 0.
        /// </summary>
        private double? m_hd;

        /// <summary>
        /// 厚度（内部单位）。
        /// </summary>
        public double Hd
        {
            get { return m_hd ?? (double)(m_hd = AnalysisHd()); }
        }

        /// <summary>
        /// 顶面：法线朝上（不竖直）的面。
        /// </summary>
        public IList<IFace> TopFaces
        {
            get
            {
                AnalysisFaces();
                return m_topFaces;
            }
        }

        /// <summary>
        /// 底面：法线朝下（不竖直）的面。
        /// </summary>
        public IList<IFace> BottomFaces
        {
            get
            {
                AnalysisFaces();
                return m_bottomFaces;
            }
        }

        /// <summary>
        /// 侧面：法线水平的面。
        /// </summary>
        public IList<IFace> SideFaces
        {
            get
            {
                AnalysisFaces();
                return m_sideFaces;
            }
        }

        public override void AnalysisGeometryItself()
        {
            base.AnalysisGeometryItself();
            AnalysisFaces();
        }

        private void AnalysisFaces()
        {
            // m_topFaces doubles as the done flag: all three lists are created together, so a
            // non-null top list means the sort has already run.
            if (m_topFaces != null)
            {
                return;
            }
            // The lists are created before the solid check, so an element without a solid yields
            // three empty lists and is not analysed again.
            m_topFaces = new List<IFace>();
            m_bottomFaces = new List<IFace>();
            m_sideFaces = new List<IFace>();
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return;
            }
            foreach (var face in solid.Faces)
            {
                switch (FaceUtils.GetFaceDirection(face))
                {
                    case FaceDirection.Top:
                        m_topFaces.Add(face);
                        break;
                    case FaceDirection.Bottom:
                        m_bottomFaces.Add(face);
                        break;
                    // Any direction other than Top or Bottom is counted as a side face.
                    default:
                        m_sideFaces.Add(face);
                        break;
                }
            }
        }

        private double AnalysisHd()
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return 0.0;
            }
            var topArea = TopFaces.Sum(f => f.Area);
            if (topArea > 0.0)
            {
                // Example: a volume of 5 over top faces totalling 10 gives Hd 0.5. A sloped top
                // adds area, so the result is the thickness measured across the slope rather than
                // the vertical height.
                return solid.Volume / topArea;
            }
            var box = solid.GetBoundingBox();
            // Without any top face area, the height of the bounding box is used, or 0 when there
            // is no box.
            return box == null ? 0.0 : box.Max.Z - box.Min.Z;
        }
    }
}
