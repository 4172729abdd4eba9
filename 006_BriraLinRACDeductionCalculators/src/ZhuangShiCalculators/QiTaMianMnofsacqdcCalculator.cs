/*
 * For each container the component belongs to, finds the first vertical straight edge of the
 * container material and emits one PropertyShareRect for it. The side passed combines two flags:
 * 面0 or 面1, chosen by whether the edge's ends differ in X, and 面3 or 面2, chosen by the winding of
 * the first face boundary of the first shell. Containers with no material or no edges are skipped.
 * A container yields at most one rect, because the edge loop is left after the first vertical edge
 * that has shells.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material.Sides;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofsacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【古建筑柱】计算
            //描述：只进行【其他面抹灰】的扣减, (x > 0)类型（柱）构件的扣减
            //输出：根据模型和侧面功能得到扣减工程量(x>0)
            //【古建筑柱】扣减其他面抹灰 计算
            if (i.DeductInfo().Component.c_BelongContainersCollection != null)
            {
                var containers2d = i.DeductInfo().Component.c_BelongContainersCollection;
                if (containers2d != null)
                {
                    foreach (var c in containers2d)
                    {
                        var containerMaterial = c.p_Material;
                        if (containerMaterial != null)
                        {

                            // Containers whose Brep has no edges produce nothing and skip the
                            // level test.
                            if (containerMaterial.Brep.Edges.Count == 0) continue;

                            // The level test below compares the container's first level Z with the
                            // component's p_Height, and only when that fails compares its second
                            // level Z with the base Z offset, both within the distance tolerance.
                            // Levels therefore needs two entries whenever the first comparison
                            // fails.
                            SideType? containerSideType = null;
                            ///通过标高判断侧面功能类型。
                            if (Math.Abs(containerMaterial.Levels[0].Z - i.DeductInfo().Component.p_Height) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是顶面的标高
                            {
                                containerSideType |= SideType.面4;
                            }
                            else if (Math.Abs(containerMaterial.Levels[1].Z - i.DeductInfo().Component.p_RelativeToBase.p_OffsetZ) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是底面的标高
                            {
                                containerSideType |= SideType.面5;
                            }


                            ///约束柱扣减块料
                            foreach (var item in containerMaterial.Brep.Edges)
                            {
                                // Only straight BLine edges that report IsVertical are used;
                                // curved or non-vertical edges are passed over.
                                if (item.Curve is GIS.Geometry2D.BLine)
                                {
                                    var line = item.Curve as GIS.Geometry2D.BLine;
                                    if (line != null && line.IsVertical)
                                    {
                                        // containerSide starts from the enum's default value and
                                        // gains one direction flag here and one winding flag
                                        // below, so the rect receives a combined side such as
                                        // 面0|面3.
                                        var containerSide = default(SideType);
                                        ///通过坐标方向判断侧面的坐标方向。
                                        bool isX = Math.Abs(item.Curve.PointAtStartPoint.X - item.Curve.PointAtEndPoint.X) > Constant.力学计算精度.距离精度;
                                        // Example: edge ends at X 0 and X 2.5 differ by more than
                                        // the tolerance, so the edge takes 面0; ends with equal X
                                        // take 面1.
                                        if (isX)
                                        {
                                            containerSide |= SideType.面0;
                                        }
                                        else
                                        {
                                            containerSide |= SideType.面1;
                                        }
                                        // Only the first shell is read, since the inner loop
                                        // breaks after its first pass.
                                        var serieses = from brep in containerMaterial.Brep.BrepShells select brep;
                                        if (serieses != null && serieses.Count() > 0)
                                        {
                                            foreach (var items in serieses)
                                            {
                                                var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                // CCW winding of the first face's first boundary
                                                // adds 面3; any other direction adds 面2.
                                                if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                {
                                                    containerSide |= SideType.面3;
                                                    // The edge curve is passed as a Line3D cast of its
                                                    // Clone, and the rect is kept only when its Height
                                                    // is positive.
                                                    var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, containerSide, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                    if (psrect2 != null && psrect2.Height > 0)
                                                    {
                                                        o.Add(psrect2);
                                                    }
                                                }
                                                else
                                                {
                                                    containerSide |= SideType.面2;
                                                    var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, containerSide, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                    if (psrect2 != null && psrect2.Height > 0)
                                                    {
                                                        o.Add(psrect2);
                                                    }
                                                }
                                                break;
                                            }

                                            // Leaves the edge loop, so later vertical edges of
                                            // this container are ignored once one edge has been
                                            // handled.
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
