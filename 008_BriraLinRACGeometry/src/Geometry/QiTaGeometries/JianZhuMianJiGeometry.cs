/*
 * Builds the geometry of an area-like element from its boundary: AnalysisGeometryItself reads the
 * element's boundary segments and keeps one loop's curves as Sides. It then passes those curves,
 * with a direction taken from the first side, to the inherited GetResultSolid to produce
 * OriginalAreaFaceSolid. Both properties stay null until that method runs and finds a non-empty
 * loop. The class is exported through MEF as IJianZhuMianJiGeometry with NonShared creation, so
 * each import gets its own instance and its own computed state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Geometry.Core;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IJianZhuMianJiGeometry))]
    public class JianZhuMianJiGeometry : BaseGeometry, IJianZhuMianJiGeometry
    {
        private ISolid originalAreaFaceSolid;

        public ISolid OriginalAreaFaceSolid
        {
            get
            {
                return this.originalAreaFaceSolid;
            }
            private set
            {
                this.originalAreaFaceSolid = value;
            }
        }

        private IList<ICurve> sides;

        public IList<ICurve> Sides
        {
            get
            {
                return this.sides;
            }
            private set
            {
                this.sides = value;
            }
        }

        #region override

        public override void AnalysisGeometryItself()
        {
            // Only the first boundary loop with at least four segments is used, or else the first
            // loop; a cast failure throws if GetBoundarySegments returns a different list type, and
            // an element without boundary loops gets no sides and no solid.
            var boundaryLoops = (List<IList<IBoundarySegment>>)this.BaseComponent.Element.GetBoundarySegments(CalculateVersionConstants.VERSION_OPTIONS);
            var boundarySegments = boundaryLoops.FirstOrDefault(p => p.Count >= 4) ?? boundaryLoops.FirstOrDefault();
            if (boundarySegments == null || boundarySegments.Count == 0)
            {
                return;
            }
            // Curves keep the loop's segment order, so Sides[0] is the loop's first segment.
            this.Sides = boundarySegments.Select(boundarySegment => boundarySegment.GetCurve()).ToList();
            // The direction is the unit vector from the first side's start point to its end point;
            // a side from (0,0,0) to (4,0,0) gives (1,0,0).
            var normal = (this.Sides[0].GetEndPoint(1) - this.Sides[0].GetEndPoint(0)).Normalize();
            this.OriginalAreaFaceSolid = this.GetResultSolid(normal, this.Sides, false);
        }

        #endregion
    }
}
