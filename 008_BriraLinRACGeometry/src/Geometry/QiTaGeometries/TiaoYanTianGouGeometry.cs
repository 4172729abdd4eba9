/*
 * Derives faces, a section face and a length from the planar faces of the geometry's SolidList,
 * which BaseGeometry supplies. The face properties fill private caches on first read by calling
 * the side-face builders. Those builders keep only planar faces, putting the vertical ones
 * (Normal.Z exactly 0) first, and the reversed builder returns the same list backwards. GetSection
 * filters that list through IsSection, while Length is recomputed on every read from the contours
 * of a downward-facing face.
 */
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    public class TiaoYanTianGouGeometry : BaseGeometry, ITiaoYanTianGouGeometry
    {
        #region private property

        private double? _faceDistance = null;

        /// <summary>
        /// Each cache is filled once on first read of its property and is not reset here, so later
        /// changes to SolidList don't reach a list that has already been read.
        /// </summary>
        private IList<IFace> _outsideFaces;
        private IList<IFace> _insideFaces;
        private IList<IFace> _topFaces;
        private IList<IFace> _bottomFaces;

        #endregion

        #region public property

        public double Length { get { return CalculateLength(); } }

        public IList<IFace> OutsideFaces { get { if (_outsideFaces == null) _outsideFaces = GetSideFaces(true); return _outsideFaces; } }
        /// <summary>
        /// Holds the same faces as OutsideFaces but in reverse order, so the non-vertical faces
        /// come first.
        /// </summary>
        public IList<IFace> InsideFaces { get { if (_insideFaces == null) _insideFaces = GetReversedSideFaces(true); return _insideFaces; } }

        public IList<IFace> TopFaces { get { if (_topFaces == null) _topFaces = GetSideFaces(false); return _topFaces; } }
        public IList<IFace> BottomFaces { get { if (_bottomFaces == null) _bottomFaces = GetReversedSideFaces(false); return _bottomFaces; } }
       
        #endregion

        #region public methods
        //获取界面
        public IFace GetSection()
        {
            // Returns the first qualifying face, with vertical faces checked before sloped or
            // horizontal ones, or null when none qualifies or there are no planar faces.
            var faces = from f in GetSideFaces(true)
                        where this.IsSection(f)
                        select f;
            return faces.FirstOrDefault(); ;
        }

        #endregion

        #region private methods
        private double CalculateLength()
        {
            double maxLength = 0;

            // A planar face whose Normal.Z is negative counts as a bottom face; only the first
            // such face is measured.
            var bottomFaces = from f in GetSideFaces(false) where f is IPlanarFace && (f as IPlanarFace).Normal.Z < 0 select f;

            if (bottomFaces.Count() > 0)
            {
                var faceContours = this.GetSmalestContours(bottomFaces.First());

                foreach (var t in faceContours)
                {
                    // A contour counts only when all its vertices share one exact X, Y or Z value,
                    // so it lies in a plane perpendicular to an axis; because the comparison has
                    // no tolerance, slightly off-axis contours are skipped.
                    if (t.Select(p => p.X).Distinct().Count() == 1 || t.Select(p => p.Y).Distinct().Count() == 1 || t.Select(p => p.Z).Distinct().Count() == 1)
                    {
                        foreach (var paTemp in t)
                        {
                            foreach (var paTemp2 in t)
                            {
                                // Length (mm) is the largest point-to-point distance in any such
                                // contour, for example corners 0 and 5 apart give 5. Stays 0 when
                                // no bottom face or qualifying contour exists.
                                if (paTemp.DistanceTo(paTemp2) * GeometryUtils.Feet2MilliMeter > maxLength)
                                    maxLength = paTemp.DistanceTo(paTemp2) * GeometryUtils.Feet2MilliMeter;

                            }
                        }
                    }

                }
            }

            return maxLength;
        }

        private IList<IFace> GetSideFaces(bool outside)
        {
            List<IFace> rt = new List<IFace>();
            // Faces of every solid are flattened into one list, and non-planar faces are dropped
            // by both filters below.
            IList<IFace> iface = this.SolidList.SelectMany(solid => solid.Faces.Cast<IFace>()).ToList();

            var verticalFaces = from f in iface where f is IPlanarFace && (f as IPlanarFace).Normal.Z == 0 select f;
            var otherFaces = from f in iface where f is IPlanarFace && (f as IPlanarFace).Normal.Z != 0 select f;

            rt.AddRange(verticalFaces);

            rt.AddRange(otherFaces);

            return rt;
        }

        private IList<IFace> GetReversedSideFaces(bool outside)
        {
            List<IFace> rt = new List<IFace>();
            IList<IFace> iface = this.SolidList.SelectMany(solid => solid.Faces.Cast<IFace>()).ToList();

            var verticalFaces = from f in iface where f is IPlanarFace && (f as IPlanarFace).Normal.Z == 0 select f;
            var otherFaces = from f in iface where f is IPlanarFace && (f as IPlanarFace).Normal.Z != 0 select f;

            rt.AddRange(verticalFaces);

            rt.AddRange(otherFaces);

            // Reversal also reverses the order within each group, so vertical A,B followed by
            // sloped C gives C,B,A.
            rt.Reverse();

            return rt;
        }

        /// <summary>
        /// 是否界面
        /// </summary>
        private bool IsSection(IFace f)
        {
            if (f.EdgeLoops.Size < 1)
                return false;

            // Only the first edge loop is examined, and any further loops are ignored.
            IList<IEdge> edges = f.EdgeLoops.GetItem(0).Cast<IEdge>().ToList();

            // An edge qualifies when it runs purely along Y: from (1,0,2) to (1,4,2) gives
            // d=(0,4,0) and makes the face a section, while (0,0,0) to (1,4,0) does not.
            var result1 = from g in edges let d = g.AsCurve().GetEndPoint(1) - g.AsCurve().GetEndPoint(0) where d.X == 0 && d.Z == 0 && d.Y != 0 select g;
            if (result1.Count() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// The face's contours: the vertices of each of its edge loops.
        /// </summary>
        private IList<IList<XYZ>> GetSmalestContours(IFace f)
        {
            // Each loop's vertices are its edges' start points, so a closed rectangular loop
            // yields its four corners once each.
            return f.EdgeLoops.Cast<IEdgeArray>().Select(loop => (IList<XYZ>)loop.Cast<IEdge>().Select(e => e.AsCurve().GetEndPoint(0)).ToList()).ToList();
        }

        private XYZ GetFaceNormal(IFace f)
        {
            IList<IEdge> edges = f.EdgeLoops.GetItem(0).Cast<IEdge>().ToList();
            return ((XYZ)((edges[0].AsCurve() as ILine).GetEndPoint(1).Normalize() - (edges[0].AsCurve() as ILine).GetEndPoint(0).Normalize()).Normalize()).CrossProduct((XYZ)((edges[1].AsCurve() as ILine).GetEndPoint(1).Normalize() - (edges[1].AsCurve() as ILine).GetEndPoint(0).Normalize()).Normalize()).Normalize();
        }
        #endregion
    }
}
