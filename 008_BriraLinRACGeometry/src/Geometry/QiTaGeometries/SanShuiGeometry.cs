/*
 * Collects the upward-facing boundary of an element. AnalysisGeometryItself runs three steps in a
 * fixed order, and each step reads what the one before it stored. Up to four of the largest faces
 * that pass HasHorizontalNormal with true become TopFaces. All edge curves of those faces' loops
 * become WallSideCurves. That list, thinned so no two kept curves are collinear, becomes
 * OutsideCurves. Changing the call order would make a step read a null list.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ISanShuiGeometry))]
    public class SanShuiGeometry : BaseGeometry, ISanShuiGeometry
    {
        #region fields

        private IList<IFace> topFaces;

        private IList<ICurve> wallSideCurves;

        private IList<ICurve> outSideCurves;

        #endregion

        #region public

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

        public IList<ICurve> WallSideCurves
        {
            get
            {
                return this.wallSideCurves;
            }
            private set
            {
                this.wallSideCurves = value;
            }
        }

        public IList<ICurve> OutsideCurves
        {
            get
            {
                return this.outSideCurves;
            }
            private set
            {
                this.outSideCurves = value;
            }
        }

        #endregion

        #region override

        public override void AnalysisGeometryItself()
        {
            this.CollectTopFaces();
            this.CollectWallSideCurves();
            this.CollectOutsideCurves();
        }

        #endregion

        #region private

        /// <summary>
        /// 收集上表面
        /// </summary>
        private void CollectTopFaces()
        {
            // There is no null check on Solid here, so a component without a solid makes this call
            // throw.
            var faces = this.BaseComponent.Solid.GetFaces(CalculateVersionConstants.VERSION_OPTIONS);
            this.TopFaces = faces.Where(c => this.HasHorizontalNormal(c, true)).OrderByDescending(v => v.Area).Take(4).ToList();
        }

        /// <summary>
        /// 收集上表面的边线
        /// </summary>
        private void CollectWallSideCurves()
        {
            // Curves from every loop of every top face are flattened into one list, so an edge
            // that bounds two of the chosen faces appears once for each of them.
            this.WallSideCurves = this.TopFaces.SelectMany(c => c.GetEdgesAsCurveLoops().OfType<ICurveLoop>().SelectMany(d => d.OfType<ICurve>())).ToList();
        }

        /// <summary>
        /// 收集不共线的外边线
        /// </summary>
        private void CollectOutsideCurves()
        {
            var wallSideCurves = this.WallSideCurves;
            var result = new List<ICurve>();
            foreach (var curve in wallSideCurves)
            {
                // A curve is added only if no already-kept curve is collinear with it, so the
                // first curve of each collinear group wins; with curves A, B and C where B is
                // collinear with A, the result is A and C.
                if (result.Any(c => c.IsCollinear(curve)))
                {
                    continue;
                }

                result.Add(curve);
            }

            this.OutsideCurves = result;
        }
        #endregion
    }
}
