/*
 * Computes a JMJM wall value. A positive combined volume from GetVolumeOfWalls is returned
 * directly, and a set of one wall with no volume yields zero. Otherwise the result is the sum over
 * all walls of bounding-box volume times usage factor. Before returning, when more than one
 * right-horizontal wall exists, the code collects companion walls that share the selected wall's
 * reference line. It walks the edges of their upward faces and compares the transformed edge
 * points with the ends of the selected wall's reference curves, updating allArea, isWindow and
 * workConfirm as it goes. The first unit in CalUnits is the selected wall, so the list must not be
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using Guid = System.Guid;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "JMJM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianJmjmCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面计算
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            var revitOptions = c.RevitCalculateContext.Resolve<IRevitCalculatorOptions>();
            var relationship = c.RevitCalculateContext.Resolve<IRevitRelationship>();

            //注意天花的复合构件按规则只选择了一个顶部构件.
            var wallsOfAll = c.CalUnits;
            // The first calculation unit is taken as the selected wall for parameters, reference
            // curves and the standard base area.
            var wallSelected = wallsOfAll[0];
            var calVolume = GetVolumeOfWalls(wallsOfAll);

            if (calVolume > 0)                             //墙复合有体积.直接使用该体积参与计算.
                return ToCreateInterResult(calVolume);


            // With a volume of zero or less and at most one unit, zero is returned before any
            // geometry is read.
            if (wallsOfAll.Count <= 1)
            {
                return ToCreateInterResult(0);
            }

            // allArea starts as the standard base area of the selected wall. The loop below can
            // only lower it, to a matched reference length when the ToolMode check passes.
            var allArea = GetStandardBaseArea(wallSelected, revitOptions);
            // Example: two walls with box volumes 2.0 and 3.0 and usage factors 1 and 0.5 give 2.0
            // + 1.5 = 3.5, which is the value returned at the end.
            var allVolume = wallsOfAll.Sum(wall => wall.Box.VolumeOfCube() * GetUsageFactor(wall));
            // Each reference curve has a Reference position and an OtherEndPoint position, and
            // both ends are matched against edge points below.
            var refWallCurveInfo = GetCurveFromStandardWall(wallSelected);
            // Only walls that pass IsRightHoriz take part. If none pass, the selected wall is used
            // alone, and the comparison block is skipped because it needs more than one wall.
            var walls = wallsOfAll.Where(IsRightHoriz).ToArray();

            if (walls.Length == 0)
                walls = new[] { wallSelected };

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();

            if (walls.Length > 1)
            {
                var wallParas = wallSelected.Parameters;
                // Companions are walls whose referenceLine parameter string matches the selected
                // wall's, with the selected wall excluded. When exactly two remain and both are
                // curtain walls, or both share a Position and neither IsBuildingWall, only the
                // first is kept.
                var refHorAlignment = wallParas.get_Item(ParameterType.referenceLine).AsString();
                var compHoriz =
                    walls.Where(
                        wfwall =>
                            wfwall.Parameters.get_Item(ParameterType.referenceLine).AsString().IsEqualWith(
                                refHorAlignment))
                        .Where(walll => !Equals(walll, wallSelected))
                        .ToArray();

                //消除重复必须不能在几何转换后,否则转换后,在不断修正幔洞定位方式的情况下,某个算法算出来的结果经常出错!
                if (compHoriz.Length == 2
                    && ((compHoriz[0].Inherit<ICurtainWall>()
                    && compHoriz[1].Inherit<ICurtainWall>())
                    || ((Equals(compHoriz[0].Position, compHoriz[1].Position) &&
                            !compHoriz[0].IsBuildingWall && !compHoriz[1].IsBuildingWall))))
                    compHoriz = new[] { compHoriz[0] };

                // The lambdas capture workConfirm and isWindow, so the values are shared across
                // every companion, edge and reference line. Once isWindow is set, it stays true.
                var workConfirm = true;                       //added.0525
                var isWindow = false;//added.0525

                compHoriz.ForEach(l =>
                {
                    // A fresh solid option is created for each companion. Its faces are later
                    // mapped into common coordinates through the companion's echoCoordTrans
                    // parameter.
                    var subOption = revitOptions.GetSolidResultOption();

                    // xInterUnitLen sums the matched reference-line lengths across all faces and
                    // edges of this companion. extraLen stays 0 and is added only when allArea is
                    // replaced.
                    var xInterUnitLen = 0.0;
                    var extraLen = 0.0; //多出来长度过滤
                    var subGeo1 = l.Geometry(subOption);
                    for (var solidSubLoop = 0; solidSubLoop < subGeo1.Solids.Count; solidSubLoop++)
                    {
                        var subSolid = subGeo1.Solids[solidSubLoop].ToOfType<ISolid>();
                        var faceCount = subSolid.Faces.Size;

                        for (var faceLoop = 0; faceLoop < faceCount; faceLoop++)
                        {
                            var xplan = subSolid.Faces.get_Item(faceLoop).ToOfType<IFace>();
                            var xZVector = xplan.ComputeNormal();
                            // Only faces whose normal Z equals 1 under IsValueEqual are walked,
                            // and only their first edge loop.
                            if (!IsValueEqual(xZVector.Z, 1)) continue;
                            var curFace = xplan.EdgeLoops.GetItem(0);
                            for (var edgeLoop = 0; edgeLoop < curFace.Size; edgeLoop++)
                            {
                                var xline = curFace.GetItem(edgeLoop).ToOfType<IEdge>();
                                var curveList =
                                    TransformCurveGeometriesToCoords(
                                        l.Parameters.get_Item(ParameterType.echoCoordTrans).AsTransform(),
                                        xline.AsCurve());
                                // An edge is compared only when its transformed coordinate list
                                // holds exactly two points.
                                if (curveList.Count != 2)
                                    continue;

                                // Every reference curve of the selected wall is tested against
                                // this edge. A return inside this lambda ends the work for the
                                // current reference curve only.
                                refWallCurveInfo.ForEach(refLine =>
                                {

                                    var idx = 0;
                                    var collNames =
                                        new List<String>
                                        {
                                            "窗构件XY投影-其顶点坐标数为",
                                            "但仅仅处理了前",
                                            "个",
                                            "窗户",
                                            "是门",
                                            "高度大于可容纳范围",
                                            "厚度超过可容范围"
                                        };

                                    // name1 and name2 are assembled from collNames by index. The
                                    // four-point branch swaps them for other entries.
                                    var name1 = collNames[0] + curveList.Count;
                                    var name2 = collNames[1] + 8 + collNames[2];

                                    // With four points and a positive GhostUserHeight, the edge is
                                    // marked as a window and workConfirm is reset to false. It is
                                    // set true again if any consecutive pair of points matches the
                                    // reference ends within Global.AlmostZero in either order.
                                    // (curveLoop + 1) % 4 wraps point 3 back to point 0.
                                    if (curveList.Count == 4)
                                    {
                                        name1 = collNames[3];
                                        name2 = collNames[6];
                                        if (l.Parameters.get_Item(ParameterType.GhostUserHeight).AsDouble() > 0)
                                        {
                                            name1 = collNames[4];
                                            name2 = collNames[7];
                                            isWindow = true;
                                            workConfirm = false;
                                            for (var curveLoop = 0; curveLoop < curveList.Count; curveLoop++)
                                            {
                                                if (GetPointCompareResult(
                                                    refLine.Reference.Position,
                                                    curveList.GetXyz(curveLoop),
                                                    Global.AlmostZero) == 0 &&
                                                    GetPointCompareResult(
                                                        refLine.OtherEndPoint.Position,
                                                        curveList.GetXyz((curveLoop + 1) % 4),
                                                        Global.AlmostZero) == 0)
                                                    workConfirm = true;
                                                else if (
                                                    GetPointCompareResult(
                                                        refLine.Reference.Position,
                                                        curveList.GetXyz((curveLoop + 1) % 4),
                                                        Global.AlmostZero) == 0
                                                    && GetPointCompareResult(
                                                        refLine.OtherEndPoint.Position,
                                                        curveList.GetXyz(curveLoop),
                                                        Global.AlmostZero) == 0)
                                                    workConfirm = true;
                                                if (workConfirm) break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // idx ends at the first point that lies within
                                        // Global.AlmostZero of the reference start and has Z
                                        // exactly 0, or at the point count when no point does. An
                                        // idx below 5 ends the work for this reference curve.
                                        for (idx = 0; idx < curveList.Count; idx++)
                                        {
                                            if (refLine.Reference.Position.DistanceTo(curveList.GetXyz(idx)) < Global.AlmostZero && curveList.GetXyz(idx).Z == 0)
                                            {
                                                break;
                                            }
                                        }
                                        if (idx < 5) return;

                                        // Only face 0 of each solid is read unless isWindow is
                                        // set, because the loop breaks at face 1. Edge 1's length
                                        // goes to largefaceHeight, and each other edge overwrites
                                        // smallfaceHeight.
                                        foreach (var j in compHoriz)
                                        {
                                            var suboptions = revitOptions.GetSolidResultOption();
                                            var geoObject = j.Geometry(suboptions);

                                            for (var solidSubLoop = 0;
                                                solidSubLoop < geoObject.Solids.Count;
                                                solidSubLoop++)
                                            {
                                                var solid2 = geoObject.Solids[solidSubLoop].ToOfType<ISolid>();
                                                var fSize = solid2.Faces.Size;
                                                for (var faceLoop2 = 0; faceLoop2 < fSize; faceLoop2++)
                                                {
                                                    var smallfaceHeight = 100.0;
                                                    double largefaceHeight;
                                                    var face2 = solid2.Faces.get_Item(faceLoop2).ToOfType<IFace>();
                                                    var curFace2 = face2.EdgeLoops.GetItem(0);
                                                    if (faceLoop2 == 1 && !isWindow)
                                                        break;
                                                    for (var edgeLoop2 = 0; edgeLoop2 < curFace2.Size; edgeLoop2++)
                                                    {
                                                        var curve = curFace2.GetItem(edgeLoop2).ToOfType<IEdge>();
                                                        if (edgeLoop2 == 1)
                                                            largefaceHeight = curve.ApproximateLength;
                                                        else
                                                            smallfaceHeight = curve.ApproximateLength;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Each step compares the reference ends with point segmentLoop
                                    // / 2 and the following point. A match in either order adds
                                    // the reference curve's length to xInterUnitLen.
                                    for (var segmentLoop = 0; segmentLoop < 8; segmentLoop++)
                                    {
                                        if (segmentLoop / 2 - segmentLoop / 2.0 > 0)
                                            continue;

                                        if (GetPointCompareResult(
                                            refLine.Reference.Position,
                                            curveList.GetXyz(segmentLoop / 2),
                                            Global.AlmostZero) == 0 &&
                                            GetPointCompareResult(
                                                refLine.OtherEndPoint.Position,
                                                curveList.GetXyz((segmentLoop / 2 + 1) % curveList.Count),
                                                Global.AlmostZero) == 0)
                                            xInterUnitLen +=
                                                refLine.Position.DistanceTo(refLine.OtherEndPoint.Position);
                                        else if (
                                            GetPointCompareResult(refLine.Reference.Position,
                                                curveList.GetXyz((segmentLoop / 2 + 1) % 2),
                                                Global.AlmostZero) == 0
                                            && GetPointCompareResult(refLine.OtherEndPoint.Position,
                                                curveList.GetXyz(segmentLoop / 2),
                                                Global.AlmostZero) == 0)
                                            xInterUnitLen +=
                                                refLine.Position.DistanceTo(refLine.OtherEndPoint.Position);
                                    }
                                    // allArea is replaced only when the summed length is at least
                                    // 0.02, below the current allArea, and aplicconfig.ToolMode is
                                    // 1. Example: allArea 12 and xInterUnitLen 3.5 give 3.5, since
                                    // extraLen is 0.
                                    if (xInterUnitLen >= 0.02 && xInterUnitLen < allArea && aplicconfig.ToolMode == 1)
                                    {
                                        allArea = xInterUnitLen + extraLen;
                                    }
                                });
                            }
                        }
                    }
                });
            }

            // The result is the usage-weighted sum of box volumes computed before the loop.
            return ToCreateInterResult(allVolume);
        }
    }

}
