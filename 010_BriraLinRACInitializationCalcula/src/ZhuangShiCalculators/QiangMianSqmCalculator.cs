/*
 * Computes the SQm wall value. A positive combined wall volume is returned directly. Otherwise the
 * code builds a list of polylines from the selected wall's reference curves, and
 * MakeUpPolylineList can replace it depending on the wall's horizontal and vertical reference
 * axes. It then picks the solid with the largest CalXyUseArea across all units. For each
 * horizontal face of that solid, it adds the face's area once for every pair of adjacent polyline
 * points that coincide within 0.02, looking at no more than three polylines and four pairs in
 * each.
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
    /// 墙面SQm
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "SQm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianSqmCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面sqm计算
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
            {
                return ToCreateInterResult(calVolume);
            }

            ISolid smMaxXYSolid = null;

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();

            var displayPolyURefLine = GetCurveFromStandardWall(wallSelected);

            //处理与梁相连的情况（梁的体积没有去除掉）
            var polysMake = new List<List<IXYZ>> { displayPolyURefLine.ToList() };
            var axis = wallSelected.GetRefHorizAxis().ToLower();
            var isRightPosition = (axis == GlobalV.Right || axis == GlobalV.Left || axis == GlobalV.Front ||
                                   axis == GlobalV.fRef || axis == GlobalV.bRef || axis == GlobalV.rRef || axis == GlobalV.lRef);
            // MakeUpPolylineList replaces the default when the lower-cased horizontal axis matches
            // none of the listed GlobalV values. It also does so when the axis does match and the
            // vertical axis is Top or Bottom.
            if (!isRightPosition)
            {
                polysMake = MakeUpPolylineList(displayPolyURefLine, wallsOfAll, wallSelected);
            }
            else
            {
                axis = wallSelected.GetRefVertiAxis().ToLower();
                if (axis == GlobalV.Top || axis == GlobalV.Bottom)
                {
                    polysMake = MakeUpPolylineList(displayPolyURefLine, wallsOfAll, wallSelected);
                }
            }

            foreach (var curCompo in wallsOfAll)
            {
                var opt2 = revitOptions.GetSolidResultOption();    //ARCH,MEIDC.FDT_SolidOption.BusinessType.EmbededPropertyCalculate
                var g = curCompo.Geometry(opt2);

                for (var solidLoop = 0; solidLoop < g.Solids.Count; solidLoop++)
                {
                    var smSolid = g.Solids[solidLoop].ToOfType<ISolid>();
                    // Only a strictly larger CalXyUseArea replaces the current solid, so the
                    // earliest solid wins ties.
                    if (smMaxXYSolid == null || smSolid.CalXyUseArea() > smMaxXYSolid.CalXyUseArea())
                    {
                        smMaxXYSolid = smSolid;
                    }
                }
            }

            var usedMenJi = 0.0;
            if (smMaxXYSolid != null)
            {
                IList<IFace> planeFaceList = new List<IFace>();
                int smCount = smMaxXYSolid.Faces.Size;
                for (var smFaceLoop = 0; smFaceLoop < smCount; smFaceLoop++)
                {
                    planeFaceList.Add(smMaxXYSolid.Faces.get_Item(smFaceLoop).ToOfType<IFace>());
                }

                foreach (var lplan in planeFaceList)
                {
                    var smZVector = lplan.ComputeNormal();

                    // Only faces whose normal points along Z are kept, meaning horizontal faces.
                    // Vertical and sloped faces are skipped.
                    if (Math.Abs(Math.Abs(smZVector.Z) - 1.0) > Global.AlmostZero)
                    {
                        continue;
                    }
                    var smSum = 0.0;
                    // face2Area collects half of the shoelace sum after each edge loop. Example: a
                    // single-loop 3 by 0.2 face gives ±0.6, with the sign set by edge direction,
                    // which is why Math.Abs is applied when the area is added.
                    double face2Area = 0;
                    var edgesOfPlanFace = lplan.EdgeLoops;

                    for (var faceLoop = 0; faceLoop < edgesOfPlanFace.Size; faceLoop++)
                    {
                        var sharpEdge = 1.0;

                        // The multiplier is 1 on every edge loop, so all loops add terms to the
                        // sum.
                        if (faceLoop != 0)  //找到表面几何.分两种情况,一种存在一个无洞口的平面,一种是在该平面上存在洞口的情况.
                        {
                            sharpEdge = 1;
                        }

                        var edgeCount = edgesOfPlanFace.GetItem(faceLoop).Size;
                        for (var edgeLoop = 0; edgeLoop < edgeCount; edgeLoop++)
                        {
                            var planeLine = edgesOfPlanFace.GetItem(faceLoop).GetItem(edgeLoop).ToOfType<IEdge>();   //IFace.LoopEdges类型.
                            //获取选择表面的平面元素..点位{0,0},{1,0},{1,1},{0,1}
                            smSum += (sharpEdge * planeLine.Evaluate(1.0).Y) * planeLine.Evaluate(0.0).X - (sharpEdge * planeLine.Evaluate(0.0).Y) * planeLine.Evaluate(1.0).X;
                        }
                        if (face2Area == 0)
                        {
                            face2Area = smSum * 0.5;
                        }
                        else
                        {
                            face2Area += smSum * 0.5;
                        }
                    }

                    // Example: one polyline of three points checks the pairs (0,1) and (1,2). If
                    // only points 0 and 1 lie within 0.02 of each other, each horizontal face adds
                    // its area once.
                    for (var loopFoot = 0; loopFoot < Math.Min(3, polysMake.Count); loopFoot++)    //仅涉及与参考面xy平面平行的表面. -有效判断条件
                    {
                        for (var segmentLoop = 0; segmentLoop < Math.Min(4, polysMake[loopFoot].Count - 1); segmentLoop++)
                        {
                            if (GetPointCompareResult(polysMake[loopFoot][segmentLoop], polysMake[loopFoot][segmentLoop + 1], 0.02) == 0)
                            {
                                usedMenJi += Math.Abs(face2Area);
                            }
                        }
                    }
                }
            }

            // The result is 0 when no solid was found or no adjacent points coincide.
            return ToCreateInterResult(usedMenJi);
        }
    }
}
