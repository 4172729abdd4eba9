/*
 * Computes the LQm wall value as the combined wall volume times the ratio of a used area to the
 * selected wall's parsed standard base area. The used area starts as the standard area from
 * GetStandardAreahickness when the volume is positive, and as the parsed base area otherwise. It
 * is raised to the largest upward or downward face area of any inserted element that is not an
 * opening, and that element's reference curves and bound rooms then replace the wall's. Finally,
 * it is capped by the usage area of the bound room whose Number matches revitOptions.Room.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using Guid = System.Guid;
using NS = System.Globalization.NumberStyles;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面lqm
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "LQm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianLqmCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面lqm算法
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

            var basicMenJi = 0.0;
            var usedMenJi = 0.0;
            double allArea;
            //墙厚为0,进行置零.
            double allVolume;
            double thickness;
            GetStandardAreahickness(wallSelected, covertOptions: revitOptions, useDefault: revitOptions.UseQihaoDefault, standardArea: out allArea, allVolume: out allVolume, thickness: out thickness);

            // A base area that parses as exactly 0 returns the raw volume. If parsing fails,
            // basicMenJi stays 0 and the final ratio returns 0 instead.
            if (double.TryParse(wallSelected.GetStandardBaseArea(), NS.Number, CultureInfo.CurrentCulture, out basicMenJi) && basicMenJi == 0)
                return ToCreateInterResult(calVolume);

            if (calVolume > 0)                             //墙复合有体积.直接使用该体积参与计算.
                usedMenJi = allArea;
            else
                usedMenJi = basicMenJi;

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtDoc = revitOptions.RevitDoc;
            //修正:2011-03-19:扣除洞口与房间投影重叠部分的面积

            var option = revitOptions.GetSolidResultOption();//ARCH,MEIDC.FDT_SolidOption.BusinessType.EmbededPropertyCalculate
            var refLineWallInfo = GetCurveFromStandardWall(wallSelected);
            var roomFiltered = relationship.GetBoundRooms(wallSelected).ToList();
            var opt2 = rvtDoc.Application.Create.NewOptions();
            opt2.DetailLevel = ViewDetailLevel.Medium;

            // points gets one entry per measured face, with X and Y fixed at 1 and Z set to the
            // top of the face's triangulation.
            var points = new List<XYZ>();
            foreach (var element in wallSelected.InserterServices)
            {
                var type = element.GetType().Name.ToLower();
                // Elements are skipped when their lower-cased runtime type name contains
                // "opening".
                if (type.Contains("opening")) continue;

                var subGeo1 = element.Geometry(option);
                for (var solidSubLoop = 0; solidSubLoop < subGeo1.Solids.Count; solidSubLoop++)
                {
                    var subSolid = subGeo1.Solids[solidSubLoop].ToOfType<ISolid>();
                    foreach (var f in subSolid.Faces)
                    {
                        var n1 = f.ComputeNormal();
                        // A face passes when its normal Z equals 1 or when the normal's string
                        // form matches that of (0, 0, -1).
                        if (!(IsValueEqual(n1.Z, 1) || n1.ToString() == new XYZ(0, 0, -1).ToString()))
                            continue;
                        // Any exception while a face is measured skips that face and keeps the
                        // earlier area, curves and rooms.
                        try
                        {
                            var smSum = 0.0;
                            // Each edge adds the shoelace term y1*x0 - y0*x1. The first loop
                            // counts as positive and later loops are subtracted. Example: a 4 by 3
                            // outer loop sums to 24 and a 1 by 1 hole to 2, so the area is (24 -
                            // 2) * 0.5 = 11.
                            for (var faceLoop = 0; faceLoop < f.EdgeLoops.Size; faceLoop++)
                            {
                                var sharpEdge = 1.0;
                                var loopSum = 0.0;

                                if (faceLoop != 0)      //存在两个面.表示该表面存在开洞的情况
                                    sharpEdge = -1;

                                for (var edgeLoop = 0; edgeLoop < f.EdgeLoops.GetItem(faceLoop).Size; edgeLoop++)
                                {
                                    var planeLine = f.EdgeLoops.GetItem(faceLoop).GetItem(edgeLoop).ToOfType<IEdge>();

                                    //获取选择表面的平面元素..点位{0,0},{1,0},{1,1},{0,1}
                                    loopSum += planeLine.Evaluate(1.0).Y * planeLine.Evaluate(0.0).X -
                                               planeLine.Evaluate(0.0).Y * planeLine.Evaluate(1.0).X;
                                }
                                smSum += sharpEdge * Math.Abs(loopSum);
                            }
                            double area = Math.Abs(smSum * 0.5);
                            var maxZ = GetMaxZ(f.Triangulate().Vertices);
                            points.Add(new XYZ(1, 1, maxZ));

                            // A face replaces the used area only if it exceeds it by more than
                            // Global.AlmostZero. Its element then supplies the reference curves
                            // and bound rooms.
                            if (area - usedMenJi > Global.AlmostZero)
                            {
                                refLineWallInfo = GetCurveFromStandardWall(element);
                                usedMenJi = area;
                                roomFiltered = relationship.GetBoundRooms(element).ToList();
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }

            // The room is found by comparing its Number parameter with revitOptions.Room. With no
            // match, the used area is not capped.
            var room = roomFiltered.FirstOrDefault(t => IsValueEqual(t.ParameterLookup(ParameterType.Number), revitOptions.Room));

            if (room != null)
            {
                var paraArea = room.UsageArea();
                usedMenJi = Math.Min(usedMenJi, paraArea);
            }
            // The used area, prefixed with "++", is passed to BuildingCoder.Global.ErrorHandling.
            BuildingCoder.Global.ErrorHandling("++" + usedMenJi);
            // Example: calVolume 0.6, usedMenJi 10 and basicMenJi 12 give 0.5. If either area is
            // 0, the result is 0.
            return ToCreateInterResult(usedMenJi == 0 || basicMenJi == 0 ? 0 : calVolume * usedMenJi / basicMenJi);
        }
    }
}
