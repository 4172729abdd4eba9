/*
 * Computes the SQmf2 wall value from the selected wall alone. A positive combined volume is
 * returned directly. Otherwise, for each solid of the selected wall, the code takes faces whose
 * normal equals the Z basis of the solid's bounding-box transform. It maps the first edge of each
 * such face through the wall's echoCoordTrans parameter and sums ProjectionArea over consecutive
 * pairs of the mapped points. A face's sum is added only when the first two reference curves of
 * the selected wall start within 0.02 of each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using Guid = System.Guid;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面SQmf2
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "SQmf2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianSqmf2Calculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面计算基础面积Sqmf
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            var revitOptions = c.RevitCalculateContext.Resolve<IRevitCalculatorOptions>();
            var relationship = c.RevitCalculateContext.Resolve<IRevitRelationship>();

            //注意天花的复合构件按规则只选择了一个顶部构件.
            var wallsOfAll = c.CalUnits;
            var wallSelected = wallsOfAll[0];
            var calVolume = GetVolumeOfWalls(wallsOfAll);

            if (calVolume > 0)                             //墙复合有体积.直接使用该体积参与计算.
                return ToCreateInterResult(calVolume);

            // At least two reference curves are needed, since entries [0] and [1] are read for
            // every matching face.
            var displayPolyURefLine = GetCurveFromStandardWall(wallSelected);

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();
            var opt = revitOptions.GetSolidResultOption();  //FDT_SolidOption.BusinessType.EmbededPropertyCalculate

            double usedMenJi = 0;
            var transform = wallSelected.Parameters.get_Item(ParameterType.echoCoordTrans).AsTransform();
            var wallGeo = wallSelected.Geometry(opt);
            ISolid smMaxXYSolid = null;
            double proArea = 0;//投影面积
            for (var solidLoop = 0; solidLoop < wallGeo.Solids.Count; solidLoop++)
            {
                var smSolid = wallGeo.Solids[solidLoop].ToOfType<ISolid>();
                // z_0 and z_1 both hold the bounding-box Z basis, and a face is kept only if its
                // computed normal equals it under ==.
                var transData = smSolid.GetBoundingBox().Transform;
                var z_0 = transData.BasisZ;
                var z_1 = z_0;
                var x_0 = transData.Origin;
                // The origin and a point 20 units above it form the fixed first argument of every
                // ProjectionArea call for this solid.
                var y_0 = new XYZ(x_0.X, x_0.Y, x_0.Z + 20);
                var points = new List<XYZ> { x_0, y_0 };
                var l_1 = new Line(x_0, y_0);
                int faceCount = smSolid.Faces.Size;
                for (var smFaceLoop = 0; smFaceLoop < faceCount; smFaceLoop++)
                {
                    var face_0 = smSolid.Faces.get_Item(smFaceLoop).ToOfType<IFace>();
                    if (face_0.ComputeNormal() == z_1 || face_0.ComputeNormal() == z_0)
                    {
                        try
                        {
                            var planeLine = face_0.EdgeLoops.GetItem(0).GetItem(0).ToOfType<IEdge>();
                            var values_0 = TransformCurveGeometriesToCoords(transform, planeLine.AsCurve());
                            z_0 = z_1;
                            proArea = 0;
                            for (var segmentLoop = 0; segmentLoop < values_0.Count; segmentLoop++)
                            {
                                var idx = segmentLoop + 1;
                                // idx % Count wraps the last pair back to the first point.
                                // Example: three points give the pairs (0,1), (1,2) and (2,0).
                                IList<IXYZ> pts = new List<IXYZ> { values_0[idx - 1], values_0[idx % values_0.Count] };
                                // proArea is reset per face, so each matching face adds only its
                                // own projection.
                                proArea += points.ProjectionArea(pts);
                            }
                            if (GetPointCompareResult(displayPolyURefLine[0].Reference.Position, displayPolyURefLine[1].Reference.Position, 0.02) == 0)
                            {
                                usedMenJi += proArea;
                            }
                        }
                        catch (Exception)
                        {
                            // A face that throws while it is read or measured is skipped, and its
                            // partial projection is not added.
                            z_0 = z_1;
                            continue;
                        }
                    }
                }
            }
            // The result is 0 when no face matched or the reference start test never passed.
            return ToCreateInterResult(usedMenJi);
        }
    }
}
