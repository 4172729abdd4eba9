/*
 * For each container of the component, scans every vertical straight edge of the container
 * material and emits a PropertyShareRect on side 面2 or 面3 for it. The side depends on two things:
 * whether the edge's ends differ in X, and the winding of the first face boundary of the first
 * non-empty shell. Every vertical edge is handled rather than only the first, so one container can
 * add several rects to o. Containers with no material or no edges add nothing.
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
        "MNOFSKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
			//【约束墙】计算：描述：只进行【其他面抹灰】的扣减, (面0,面1,面2,面3,面4,面5为x > 0 or y > 0)类型（墙）构件的扣减；输出：根据模型和侧面功能得到扣减工程量(x > 0 or y > 0)
			//【约束墙】扣减其他面抹灰 计算
			if(i.DeductInfo().Component.c_BelongContainersCollection != null){
				var containers2d = i.DeductInfo().Component.c_BelongContainersCollection;
				if(containers2d != null){
					foreach(var c in containers2d){
						var containerMaterial = c.p_Material;
						if(containerMaterial != null){

							// Containers with no edges are skipped before any level check is made.
							if(containerMaterial.Brep.Edges.Count == 0) continue;

							// The level test below reads Levels[0] against the component's
							// p_Height and, when that fails, Levels[1] against its base Z offset,
							// each within the distance tolerance.
							SideType? containerSideType = null;
							///通过标高判断侧面功能类型。
							if(Math.Abs(containerMaterial.Levels[0].Z - i.DeductInfo().Component.p_Height) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是顶面的标高
							{
                                containerSideType |= SideType.面4;
							}
							else if(Math.Abs(containerMaterial.Levels[1].Z - i.DeductInfo().Component.p_RelativeToBase.p_OffsetZ) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是底面的标高
							{
                                containerSideType |= SideType.面5;
							}

							///约束墙扣减块料
							foreach (var item in containerMaterial.Brep.Edges)
							{
								// Only straight BLine edges reporting IsVertical are turned into
								// rects; other edges contribute nothing.
								if (item.Curve is GIS.Geometry2D.BLine)
								{
									var line = item.Curve as GIS.Geometry2D.BLine;
									if (line != null && line.IsVertical)
									{
                                        containerSideType |= SideType.面0;
                                        containerSideType |= SideType.面1;

										///通过坐标方向判断侧面的坐标方向。
										bool isX = Math.Abs(item.Curve.PointAtStartPoint.X - item.Curve.PointAtEndPoint.X) > Constant.力学计算精度.距离精度;
										// For an edge whose ends differ in X, CCW winding maps to
										// 面2 and CW to 面3; the else branch below uses the opposite
										// mapping.
										if (isX)
										{
											// Empty shells are filtered out before the first
											// element of a shell is read.
											var series = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
											if (series != null && series.Count() > 0)
											{
												foreach (var items in series)
												{
													var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

													// Example: an edge whose ends lie at X 0 and X 4,
													// with a first boundary wound CCW, gives a 面2 rect.
													if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
													{
                                                        containerSideType |= SideType.面2;
														// The rect receives its side explicitly and a Line3D
														// cast of the cloned edge curve; it is added only
														// when its Height is positive.
														var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面2, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
														if (psrect2 != null && psrect2.Height > 0)
														{
															o.Add(psrect2);
														}
													}
                                                    else if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                    {
                                                        // A direction that is neither CCW nor CW adds
                                                        // nothing for this edge.
                                                        containerSideType |= SideType.面3;
                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面3, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                        if (psrect2 != null && psrect2.Height > 0)
                                                        {
                                                            o.Add(psrect2);
                                                        }
                                                    }
													// Only the first non-empty shell decides the side;
													// the loop ends after one pass whatever the winding,
													// and the edge loop moves on to the next edge.
													break;
												}
											}


										}
										else
										{
											// For an edge whose ends share X within tolerance, CCW
											// maps to 面3 and CW to 面2.
											var series = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
											if (series != null && series.Count() > 0)
											{
												foreach (var items in series)
												{
													var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                    if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                    {
                                                        containerSideType |=SideType.面3;
                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面3, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                        if (psrect2 != null && psrect2.Height > 0)
                                                        {
                                                            o.Add(psrect2);
                                                        }
                                                    }
                                                    else if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
													{
														containerSideType |= SideType.面2;
														var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面2, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
														if (psrect2 != null && psrect2.Height > 0)
														{
															o.Add(psrect2);
														}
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
}
