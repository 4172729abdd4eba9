/*
 * Computes the LQmf wall value. A positive combined wall volume is returned directly. Otherwise,
 * for each ceiling category, the code finds elements related to the selected wall and measures the
 * upward faces of the solid with the largest XY area among them. From these it derives baseMenJi,
 * using the face areas, a room region area or the parsed standard base area. When no related
 * elements exist, it uses the area of rooms relevant to the walls instead. The result is the
 * standard volume times allArea over basicMenJi, where basicMenJi is baseMenJi held within the
 * standard area, and allArea may become baseMenJi times a matched reference length from companion
 * walls.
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
    /// 墙面Lqmf
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "LQmf")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianLqmfCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面Lqmf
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


            // Each category pass can set baseMenJi. The loop stops at the first pass that breaks,
            // so later categories run only while no break has occurred.
            var baseMenJi = 0.0;
            // paraBaseMenJi keeps a text copy of the face area that is accepted when the search
            // ends.
            var paraBaseMenJi = "0";
            foreach (var category in BuiltInCategorySets.AllCeilings)
            {
                // Each category is queried alone through a one-element array.
                var curCat = new ICategory[1];
                curCat[0] = Global.GetCategory(category, revitOptions);
                var relationCeil = relationship.GetAllRelevantRooms(wallSelected, curCat);
                if (relationCeil.Length > 0)                //获取墙相关的相关构件.
                {
                    var subOption = revitOptions.GetSolidResultOption();

                    ISolid smMaxXYSolid = null;
                    foreach (var element in relationCeil)
                    {
                        var subGeo2 = element.Geometry(subOption);
                        for (var solidLoop = 0; solidLoop < subGeo2.Solids.Count; solidLoop++)
                        {
                            var subSolid = subGeo2.Solids[solidLoop].ToOfType<ISolid>();
                            // Across all solids of all related elements, the one with the largest
                            // CalXyUseArea is kept. A later solid replaces it only if its area is
                            // strictly larger.
                            if (smMaxXYSolid == null || subSolid.CalXyUseArea() > smMaxXYSolid.CalXyUseArea())
                                smMaxXYSolid = subSolid;
                        }
                    }

                    var usedMenJi = 0.0;
                    if (smMaxXYSolid != null)
                    {
                        var faceList = new List<IFace>();
                        int smCount = smMaxXYSolid.Faces.Size;
                        for (var smFaceLoop = 0; smFaceLoop < smCount; smFaceLoop++)
                        {
                            faceList.Add(smMaxXYSolid.Faces.get_Item(smFaceLoop).ToOfType<IFace>());
                        }

                        foreach (var lplan in faceList)
                        {
                            var smZVector = lplan.ComputeNormal();

                            //找到XY平面构件..该判断过虑掉对称构件墙面
                            if (!IsValueEqual(smZVector.Z, 1))
                                continue;

                            // The half shoelace sum over all edge loops gives the face area.
                            // Example: a 5 by 2 face sums to 20, so the area is 10.
                            var smSum = 0.0;
                            for (var faceLoop = 0; faceLoop < lplan.EdgeLoops.Size; faceLoop++)
                            {
                                var sharpEdge = 1.0;

                                // The multiplier is 1 on every edge loop, so all loops add
                                // shoelace terms.
                                if (faceLoop != 0)      //自反响应.存在两个面.表示该表面存在开洞的情况
                                    sharpEdge = 1;

                                for (var edgeLoop = 0; edgeLoop < lplan.EdgeLoops.GetItem(faceLoop).Size; edgeLoop++)
                                {
                                    var planeLine = lplan.EdgeLoops.GetItem(faceLoop).GetItem(edgeLoop).ToOfType<IEdge>();

                                    //获取选择表面的平面元素..点位{0,0},{1,0},{1,1},{0,1}
                                    smSum += (sharpEdge * planeLine.Evaluate(1.0).Y) * planeLine.Evaluate(0.0).X -
                                             (sharpEdge * planeLine.Evaluate(0.0).Y) * planeLine.Evaluate(1.0).X;
                                }
                            }
                            // After the face loop, usedMenJi holds the last upward face's area and
                            // baseMenJi the largest one, including any value left from an earlier
                            // category.
                            usedMenJi = Math.Abs(smSum * 0.5);
                            if (usedMenJi > baseMenJi)
                                baseMenJi = usedMenJi;
                        }
                        // When the last face area is nonzero, within 1 of baseMenJi, and the
                        // project style flag is set, baseMenJi becomes the larger of itself and
                        // the region area between the wall and the first bound room of the first
                        // related element. The category search then ends. That element must have
                        // at least one bound room.
                        if (!Equals(usedMenJi, 0.0) && Math.Abs(baseMenJi - usedMenJi) <= 1 && revitOptions.IsProjectStyle)
                        {
                            baseMenJi =
                                Math.Max(
                                    relationship.GetRegionArea(GetBoundRoomsOfElement(relationCeil[0])[0],
                                        wallSelected), baseMenJi);
                            break;
                        }
                        double area;
                        // With at least two faces, a base area that parses, and a last face area
                        // more than 1 away from baseMenJi, the parsed standard area replaces
                        // baseMenJi.
                        if (faceList.Count >= 2 && double.TryParse(wallSelected.GetStandardBaseArea(),
                                   System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture,
                                   out area) && (!Equals(usedMenJi, 0.0) && Math.Abs(baseMenJi - usedMenJi) > 1))
                        {
                            baseMenJi = area;
                        }
                        // A last face area above 0.01 overrides baseMenJi and ends the search, so
                        // the replacement above lasts only when that area is at most 0.01.
                        if (Math.Abs(usedMenJi) > 0.01)
                        {
                            baseMenJi = usedMenJi;
                            paraBaseMenJi = usedMenJi.ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no related elements, a positive relevant-room area is used and ends the
                    // search. Otherwise baseMenJi is reset to 0 and the next category is tried.
                    var roomArea = GetRelevantRoomsArea(wallsOfAll, relationship);
                    if (roomArea > 0)
                    {
                        baseMenJi = roomArea;
                        break;
                    }
                    baseMenJi = 0;

                }
            }

            var area2 = 0.0;
            double allArea;
            //墙厚为0,进行置零.
            double allVolume;
            double thickness;
            // This call supplies the standard area, the standard volume and the thickness of the
            // selected wall. The first two feed the final ratio.
            GetStandardAreahickness(wallSelected, covertOptions: revitOptions, useDefault: revitOptions.UseQihaoDefault, standardArea: out allArea,allVolume: out allVolume,thickness: out thickness);
            area2 = allArea;

            // baseMenJi is kept only when it lies in the range from 0.01 to area2. Example: with
            // area2 15, a baseMenJi of 9 stays, while 0 or 20 becomes 15.
            var basicMenJi = baseMenJi.InRange(0.01, area2) ? baseMenJi : area2;
            //get elements that are cross with  XSection
            var option = revitOptions.GetSolidResultOption();  //ARCH,MEIDC.FDT_SolidOption.BusinessType.EmbededPropertyCalculate
            // Only walls that pass IsRightHoriz take part. If none pass, the selected wall is used
            // alone, which skips the companion block.
            var walls = wallsOfAll.Where(IsRightHoriz).ToArray();

            if (walls.Length == 0)
                walls = new CalUnit[] { wallSelected };

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();

            double xDirectionLen = 0, yDirectionLen = 0;
            if (walls.Length > 1)
            {
                var wallParas = wallSelected.Parameters;
                var refHorAlignment = wallParas.get_Item(ParameterType.referenceLine).AsString();
                // Companions share the selected wall's referenceLine string and exclude the
                // selected wall. A pair of curtain walls, or a pair at the same Position that are
                // both not building walls, is reduced to the first.
                var compHoriz = walls.Where(wfwall => wfwall.Parameters.get_Item(ParameterType.referenceLine).AsString().IsEqualWith(refHorAlignment))
                    .Where(walll => !Equals(walll, wallSelected)).ToArray();
                //消除重复必须不能在几何转换后,否则转换后,在不断修正幔洞定位方式的情况下,某个算法算出来的结果经常出错!
                if (compHoriz.Length == 2
                    && (compHoriz[0].Inherit<ICurtainWall>()
                    && compHoriz[1].Inherit<ICurtainWall>()
                    ||
                    (Equals(compHoriz[0].Position, compHoriz[1].Position) && !compHoriz[0].IsBuildingWall &&
                        !compHoriz[1].IsBuildingWall)))
                    compHoriz = new[] { compHoriz[0] };

                compHoriz.ForEach(l =>
                {
                    // The selected wall's reference curves are fetched again for each companion.
                    var curves = GetCurveFromStandardWall(wallSelected);            //得到x平面上的直线对应点
                    var subGeo1 = l.Geometry(option);     //得到y平面交叉图元

                    for (var solidSubLoop = 0; solidSubLoop < subGeo1.Solids.Count; solidSubLoop++)
                    {
                        var subSolid = subGeo1.Solids[solidSubLoop].ToOfType<ISolid>();
                        var faceCount = subSolid.Faces.Size;

                        for (var faceLoop = 0; faceLoop < faceCount; faceLoop++)
                        {
                            var xplan = subSolid.Faces.get_Item(faceLoop).ToOfType<IFace>();
                            var xZVector = xplan.ComputeNormal();
                            if (!IsValueEqual(xZVector.Z, 1)) continue;
                            var curFace = xplan.EdgeLoops.GetItem(0);
                            for (var edgeLoop = 0; edgeLoop < curFace.Size; edgeLoop++)
                            {
                                var xline = curFace.GetItem(edgeLoop).ToOfType<IEdge>();
                                // Each edge of the first loop of an upward face is mapped into
                                // common coordinates through the companion's echoCoordTrans
                                // parameter.
                                var curveList = TransformCurveGeometriesToCoords(l.Parameters.get_Item(ParameterType.echoCoordTrans).AsTransform(), xline.AsCurve());

                                foreach (var refLine in curves)
                                {
                                    int idx;
                                    // idx becomes the index of the first point within 0.01 of the
                                    // reference start, or the point count when no point is that
                                    // close.
                                    for (idx = 0; idx < curveList.Count; idx++)
                                    {
                                        if (refLine.Reference.Position.DistanceTo(curveList.GetXyz(idx)) < 0.01)
                                        {
                                            break;
                                        }
                                    }
                                    // A reference curve with idx of 5 or less is skipped. Only a
                                    // match beyond index 5, or a list of more than 5 points with
                                    // no match, goes on to the segment test.
                                    if (idx <= 5)
                                        continue;
                                    // Steps 0 to 7 compare points segmentLoop and segmentLoop + 1
                                    // with the reference ends within 0.01 in either order. Each
                                    // hit adds the reference curve's length to xDirectionLen,
                                    // which is shared across all companions.
                                    for (var segmentLoop = 0; segmentLoop < 8; segmentLoop++)
                                    {
                                        int idx1 = segmentLoop;
                                        int idx2 = segmentLoop + 1;
                                        if (GetPointCompareResult(refLine.Reference.Position, curveList.GetXyz(idx1), 0.01) == 0 &&
                                            GetPointCompareResult(refLine.OtherEndPoint.Position, curveList.GetXyz(idx2), 0.01) == 0)
                                            xDirectionLen += refLine.OtherEndPoint.Position.DistanceTo(refLine.Reference.Position);
                                        else if (GetPointCompareResult(refLine.Reference.Position, curveList.GetXyz(idx2), 0.01) == 0 &&
                                            GetPointCompareResult(refLine.OtherEndPoint.Position, curveList.GetXyz(idx1), 0.01) == 0)
                                            xDirectionLen += refLine.OtherEndPoint.Position.DistanceTo(refLine.Reference.Position);
                                    }
                                }
                            }
                        }
                    }
                });

            }
            // Example: baseMenJi 3 and a matched length of 4 give allArea 12.
            if (xDirectionLen > 0)
            {
                allArea = baseMenJi * xDirectionLen;
            }
            // Example: allVolume 0.9, allArea 12 and basicMenJi 3 give 0.9 * 12 / 3 = 3.6. A
            // basicMenJi of 0 returns 0 without dividing.
            return ToCreateInterResult(basicMenJi == 0 ? 0 : allVolume * allArea / basicMenJi);
        }
    }
}
