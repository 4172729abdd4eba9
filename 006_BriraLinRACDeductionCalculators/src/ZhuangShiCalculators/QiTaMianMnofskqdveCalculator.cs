/*
 * Acts only for a fixed set of item names, and does nothing for any other DeductInfo().Name. For a
 * listed name it takes a side from the first Orientation in inputObj2 and a plane normal from the
 * name. Then, for each container with edges, it emits at most one PropertyShareRect, triggered by
 * the first vertical straight edge and the first non-empty shell. No rect is added when no side is
 * found: inputObj2 is missing, empty or not a List<Orientation>, or its direction is unmapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material.Sides;
using BriraLin.GIS.Geometry2D;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	/// <summary>
	/// 其他面抹灰的扣减计算器
	/// </summary>
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
			//其他抹灰（造型墙面）其他抹灰面(乘以系数)扣减
			//【约束墙】计算, 【约束墙】与【约束板】共同处理，【约束板】处理方案同【约束墙】
			//输出：符合耐格式约定矩阵数据

            //根据侧面功能选择范围。
            //侧面功能: BriraLin.RAC.Core.DB.Material.Sides.SideType
            SideType? sideType = null;
            // planeNormal stays null for names with no case in the switch below, and that null is
            // passed on to the rect.
            Vector planeNormal = null;
            // Ten names are accepted: seven end with ms_Prefix and B0, three are plain text. The
            // comparison is exact string equality.
            if (i.DeductInfo().Name == @"装饰_其他抹灰（造型墙面）_外墙面" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_其他抹灰（造型墙面）_内墙面" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_其他抹灰（造型墙面）_梁面" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_其他抹灰（造型墙面）_顶棚面" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_其他抹灰（造型墙面）_其他" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_安装面层_零星项目（造型墙面）_其他"
                || i.DeductInfo().Name == @"装饰_安装面层_软包2板内容_软包2软包面_%1" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_安装面层_软包2板内容_软包2软包面_%1"
                || i.DeductInfo().Name == @"装饰_安装面层_（饰面墙）_踢脚线" + ms_Prefix + "B0"
                || i.DeductInfo().Name == @"装饰_安装面层_（饰面墙）_踢脚线")
            {
                if (i.inputObj2 != null)
                {
                    // Only the first Orientation in the list is read; the rest are ignored.
                    var surfaceList = i.inputObj2 as List<Orientation>;
                    if (surfaceList != null && surfaceList.Count > 0)
                    {
                        // sideType
                        switch (surfaceList[0].Direction)
                        {
                            // Within this case Direction is Horizontal, so the first comparison
                            // holds and sideType becomes 面4. ceilingflag then blocks the 面5
                            // assignment, so a horizontal first surface maps to 面4.
                            case SurfaceDirection.Horizontal:
                                var ceilingflag = false;
                                int CeilingValue = (int)SurfaceDirection.Horizontal + (int)SideType.面4;
                                if ((SurfaceDirection)((int)surfaceList[0].Direction + (int)SideType.面4) == (SurfaceDirection)CeilingValue)
                                {
                                    sideType = SideType.面4;
                                    ceilingflag = true;
                                }
                                int floorValue = (int)SurfaceDirection.Horizontal + (int)SideType.面5;
                                if (((SurfaceDirection)((int)surfaceList[0].Direction + (int)SideType.面5)) == (SurfaceDirection)floorValue && !ceilingflag == true)
                                {
                                    sideType = SideType.面5;
                                }
                                break;
                            // WestEast maps to 面1 and NorthSouth to 面0; any other direction leaves
                            // sideType null, and the container loop then adds nothing.
                            case SurfaceDirection.WestEast:
                                sideType = SideType.面1;
                                break;
                            case SurfaceDirection.NorthSouth:
                                sideType = SideType.面0;
                                break;
                        }
                    }
                }
                // planeNormal
                switch (i.DeductInfo().Name)
                {
                    // Normals are sums of named axis vectors: for example, the 外墙面 name gets
                    // WestEast.Positive plus NorthSouth.Negative, and the 顶棚面 name gets positive Z
                    // alone.
                    case @"装饰_其他抹灰（造型墙面）_外墙面" + ms_Prefix + "B0":
                        planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Negative;
                        break;
                    case @"装饰_其他抹灰（造型墙面）_内墙面" + ms_Prefix + "B0":
                        planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Positive;
                        break;
                    case @"装饰_其他抹灰（造型墙面）_梁面" + ms_Prefix + "B0":
                        planeNormal = Vector.WestEast.Negative + Vector.NorthSouth.Negative;
                        break;
                    case @"装饰_其他抹灰（造型墙面）_顶棚面" + ms_Prefix + "B0":
                        planeNormal = Vector.Z_Axis.Positive;
                        break;
                    case @"装饰_安装面层_（饰面墙）_踢脚线" + ms_Prefix + "B0":
                        planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Negative;
                        break;
                    // Setting null here gives the same result as names that reach the default,
                    // such as the plain 踢脚线 and 软包 texts and the prefixed 其他 name.
                    case @"装饰_安装面层_零星项目（造型墙面）_其他":
                        planeNormal = null;
                        break;
                    case @"装饰_安装面层_软包2板内容_软包2软包面_%1" + ms_Prefix + "B0":
                        planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Negative;
                        break;
					case @"装饰_安装面层_软包2板内容_软包2软包面_外墙面":
						planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Negative;
						break;
					case @"装饰_安装面层_软包2板内容_软包2软包面_内墙面":
						planeNormal = Vector.WestEast.Positive + Vector.NorthSouth.Positive;
						break;
					default:
                        break;
                }
                //【约束墙】扣减其他抹灰面(乘以系数) 计算
                if (i.DeductInfo().Component.c_BelongContainersCollection != null)
                {
                    // Each container's material must exist and have edges, and sideType must be
                    // set, before any edge is looked at.
                    var containers2d = i.DeductInfo().Component.c_BelongContainersCollection;
                    if (containers2d != null)
                    {
                        foreach (var c in containers2d)
                        {
                            var containerMaterial = c.p_Material;
                            if (containerMaterial != null)
                            {
                                if (containerMaterial.Brep.Edges.Count == 0)
                                    continue;
                                if (sideType != null)
                                {
                                    // The first vertical straight edge triggers the rect; the
                                    // break at the end of this block then leaves the edge loop.
                                    foreach (var item in containerMaterial.Brep.Edges)
                                    {
                                        if (item.Curve is GIS.Geometry2D.BLine)
                                        {
                                            var line = item.Curve as GIS.Geometry2D.BLine;
                                            if (line != null && line.IsVertical)
                                            {
                                                // Only the first non-empty shell is read, because
                                                // the inner loop breaks after one pass.
                                                foreach (var items in (from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep))
                                                {
                                                    var seriesDir = items[0].Faces[0].Boundaries[0].Direction;
                                                    // l is null when the cloned curve is not a Line3D.
                                                    GIS.Geometry3D.Line3D l = item.Curve.Clone() as GIS.Geometry3D.Line3D;
                                                    // Reversal rules: 面2 and 面4 reverse the clone on CCW
                                                    // winding, 面3 and 面5 on CW, and 面0 and 面1 never.
                                                    // Example: a horizontal surface gives 面4, so a CCW
                                                    // first boundary reverses the cloned edge.
                                                    switch (sideType)
                                                    {
                                                        case SideType.面0:
                                                            break;
                                                        case SideType.面1:
                                                            break;
                                                        case SideType.面2:
                                                            if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                            {
                                                                l.Reverse();
                                                            }
                                                            break;
                                                        case SideType.面3:
                                                            if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                            {
                                                                l.Reverse();
                                                            }
                                                            break;
                                                        case SideType.面4:
                                                            if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                            {
                                                                l.Reverse();
                                                            }
                                                            break;
                                                        case SideType.面5:
                                                            if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                            {
                                                                l.Reverse();
                                                            }
                                                            break;
                                                        default:
                                                            break;
                                                    }

                                                    // The rect is built only when l exists, from the
                                                    // component, container, side and planeNormal; l
                                                    // itself is not passed to the constructor.
                                                    if (l != null)
                                                    {
                                                        // The timing output goes through Debug.WriteLine,
                                                        // which runs only where DEBUG is defined, so results
                                                        // do not depend on it.
                                                        DateTime b = DateTime.Now;
                                                        var psrect = new PropertyShareRect(i.DeductInfo().Component, c, sideType.Value, planeNormal, null);
                                                        DateTime e = DateTime.Now;
                                                        System.Diagnostics.Debug.WriteLine("其他抹灰面  " + (e - b).TotalMilliseconds);
                                                        // The rect is kept only when its Height is positive.
                                                        if (psrect != null && psrect.Height > 0)
                                                        {
                                                            o.Add(psrect);
                                                        }
                                                    }
                                                    // Together with the break below, this limits each
                                                    // container to at most one rect.
                                                    break;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
