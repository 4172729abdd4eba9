/*
 * Splits a ramp's solid into faces and section curves. AnalysisGeometryItself ranks the faces of
 * BaseComponent.Solid by area, largest first. It keeps the two largest that pass
 * HasHorizontalNormal with true as TopFaces, the two largest that pass it with false as
 * BottomFaces, and the two largest of the rest as ItalicSideFaces. The top and bottom lists go to
 * EdgeComponenthHeightAndWidthParameters, and entries 1 and 2 of the result's Curves become
 * TopCurve and BottomCurve. When the component has no solid or no faces, every property keeps its
 * prior value, which is null on a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>
    /// 坡道
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IPoDaoGeometry))]
    public class PoDaoGeometry : BaseGeometry, IPoDaoGeometry
    {
        #region fields

        private IList<IFace> topFaces;

        private IList<IFace> bottomFaces;

        private IList<IFace> italicSideFaces;

        private ICurve topCurve;

        private ICurve bottomCurve;

        #endregion

        #region public

        /// <summary>
        /// 坡道上表面
        /// </summary>
        public IList<IFace> TopFaces
        {
            get
            {
                return this.topFaces;
            }
            private set
            {
                this.topFaces = value;
            }
        }

        /// <summary>
        /// 坡道下表面
        /// </summary>
        public IList<IFace> BottomFaces
        {
            get
            {
                return this.bottomFaces;
            }
            private set
            {
                this.bottomFaces = value;
            }
        }

        /// <summary>
        /// 坡道侧面
        /// </summary>
        public IList<IFace> ItalicSideFaces
        {
            get
            {
                return this.italicSideFaces;
            }
            private set
            {
                this.italicSideFaces = value;
            }
        }

        /// <summary>
        /// 坡道截面上面线
        /// </summary>
        public ICurve TopCurve
        {
            get
            {
                return this.topCurve;
            }
            private set
            {
                this.topCurve = value;
            }
        }

        /// <summary>
        /// 坡道截面下面线
        /// </summary>
        public ICurve BottomCurve
        {
            get
            {
                return this.bottomCurve;
            }
            private set
            {
                this.bottomCurve = value;
            }
        }

        #endregion

        #region override

        public override void AnalysisGeometryItself()
        {
            var baseComponentFaces = this.BaseComponent.Solid != null ? this.BaseComponent.Solid.GetFaces(CalculateVersionConstants.VERSION_OPTIONS) : null;
            if (baseComponentFaces == null)
            {
                return;
            }

            //// 获取构件的四个面
            this.TopFaces = baseComponentFaces.Where(c => this.HasHorizontalNormal(c, true)).OrderByDescending(v => v.Area).Take(2).ToList();
            this.BottomFaces = baseComponentFaces.Where(c => this.HasHorizontalNormal(c, false)).OrderByDescending(v => v.Area).Take(2).ToList();
            // Side faces exclude anything already in TopFaces or BottomFaces; of the remaining
            // faces the two largest win, so of side areas 12, 30 and 30 the two faces of area 30
            // are kept.
            this.ItalicSideFaces = baseComponentFaces.Where(p => !this.TopFaces.Contains(p) && !this.BottomFaces.Contains(p)).OrderByDescending(v => v.Area).Take(2).ToList();
            var intersect = this.EdgeComponenthHeightAndWidthParameters(this.TopFaces, this.BottomFaces);
            // Curves is indexed directly at 1 and 2, so it must hold at least three entries, and
            // both casts to ICurve throw if those entries are another type.
            this.TopCurve = (ICurve)intersect.Curves[1];
            this.BottomCurve = (ICurve)intersect.Curves[2];
        }

        #endregion
    }
}
