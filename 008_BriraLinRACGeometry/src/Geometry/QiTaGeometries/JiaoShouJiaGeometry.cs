/*
 * Builds a boundary-defined element's solid in two steps. First, its first boundary loop with at
 * least three segments becomes a face solid through the inherited GetResultSolid, and that face
 * solid is kept in SideFaceSolid. Second, the face solid and a thickness read from the element are
 * passed to another GetResultSolid overload, whose result AnalysisOriginalSolid returns.
 * SideFaceSolid stays null until that override runs.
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

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IJiaoShouJiaGeometry))]
    public class JiaoShouJiaGeometry : BaseGeometry, IJiaoShouJiaGeometry
    {
        private ISolid sideFaceSolid;

        public ISolid SideFaceSolid
        {
            get
            {
                return this.sideFaceSolid;
            }
        }

        #region override

        protected override ISolid AnalysisOriginalSolid()
        {
            var baseComponentDimensionaParameterName = ElementDimensionParameterNameService.GetBaseComponentDimensionaParameterName();
            // The thickness is read from the parameter whose name
            // ElementDimensionParameterNameService supplies, and it is passed on as is, together
            // with 0 and false, in the object array below.
            var thickness = ParameterService.GetParameterDataByName(this.BaseComponent.Element, baseComponentDimensionaParameterName);

            // When no loop has three or more segments, FirstOrDefault yields null and the Select
            // on the next line throws.
            var boundarySegments = ((List<IList<IBoundarySegment>>)this.BaseComponent.Element.GetBoundarySegments(CalculateVersionConstants.VERSION_OPTIONS)).FirstOrDefault(p => p.Count >= 3);
            var sides = boundarySegments.Select(boundarySegment => boundarySegment.GetCurve()).ToList();
            // The face solid is built with this untransformed direction, while the second call
            // receives it mapped through BaseComponent.Transform.
            var normal = (sides[0].GetEndPoint(1) - sides[0].GetEndPoint(0)).Normalize();
            this.sideFaceSolid = this.GetResultSolid(normal, sides, false);
            // 这个模型是已经拉伸完成模型。
            return this.GetResultSolid(this.BaseComponent.Transform.OfVector(normal),  new object[] { this.sideFaceSolid, thickness, 0, false });
        }
        #endregion
    }
}
