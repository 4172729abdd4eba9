/*
 * Emits side rects for each container of the component. A level check marks the container as top
 * (面4) or bottom (面5). Indices 0 to 5 are then tried. The first x for which the component carries
 * an attribute named from DeductInfo().Name, the side text and x decides what is built from the
 * container's first edge; x 2 or 3 can add top/bottom pieces cut against the side rect. If no
 * attribute matches, or the first edge is not a vertical straight line, every vertical edge is
 * scanned and yields a 面2 or 面3 rect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Stuff.Common;
using BriraLin.RAC.Core.DB.Material;
using BriraLin.RAC.Core.DB.Material.Sides;
using BriraLin.GIS.Geometry2D;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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

							// Containers with no edges are skipped; this also guarantees that
							// Edges[0] exists for the attribute path below.
							if(containerMaterial.Brep.Edges.Count == 0) continue;

							// containerSideType is null unless a level matches; it feeds both the
							// attribute names and the top/bottom rects below.
							SideType? containerSideType = null;
							// The top test takes precedence: Levels[0].Z is compared with
							// p_Height, and only when that fails is Levels[1].Z compared with the
							// base Z offset, both within the distance tolerance. Assignment here,
							// not |=, is what lets a later |= add flags to a matched value.
							if(Math.Abs(containerMaterial.Levels[0].Z - i.DeductInfo().Component.p_Height) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是顶面的标高
							{
								containerSideType = SideType.面4;
							}
							else if(Math.Abs(containerMaterial.Levels[1].Z - i.DeductInfo().Component.p_RelativeToBase.p_OffsetZ) < Constant.力学计算精度.距离精度)//标高中指定Z坐标值是不是底面的标高
							{
								containerSideType = SideType.面5;
							}
                            // Set once the attribute path has handled a vertical first edge; while
                            // it stays false, the edge scan at the end runs for this container.
                            var containersideflag = false;
                            // Indices 0 to 5 are tried in order, and the loop stops at the first
                            // index with a matching attribute, whether or not that attribute leads
                            // to a rect.
                            for (int x = 0; x < 6; x++)
                            {
                                // Example: Name N, a top match (面4) and x 2 give containerSide 面42
                                // and the attribute name N_面42.
                                var containerSide = containerSideType.ToString() + x;
                                var cname = i.DeductInfo().Name + "_" + containerSide.ToString();
                                // Attributes are matched by exact p_Name; only their presence
                                // counts, and their values are not read.
                                var caatriList = i.DeductInfo().Component.c_Attributes.Where(y => y.p_Name == cname);
                                if (caatriList != null && caatriList.Count() > 0)
                                {
                                    // Only the container's first edge is examined on this path,
                                    // whereas the fallback loop scans all edges.
                                    var item = containerMaterial.Brep.Edges[0];
                                    if (item.Curve is BLine)
                                    {
                                        var line = item.Curve as BLine;
                                        // A first edge that is not a vertical BLine still ends the
                                        // index loop at the break below, but leaves
                                        // containersideflag false, so the fallback scan handles
                                        // the container.
                                        if (line != null && line.IsVertical)
                                        {
                                            // With a level match the value becomes, for example,
                                            // 面4|面0|面1, and that combination is what the
                                            // top/bottom rects receive. With no match it stays
                                            // null, because the lifted | on a nullable yields
                                            // null.
                                            containerSideType |= SideType.面0;
                                            containerSideType |= SideType.面1;
                                            // An X difference between the edge ends beyond the
                                            // distance tolerance classes the edge as running along X.
                                            bool isX = Math.Abs(item.Curve.PointAtStartPoint.X - item.Curve.PointAtEndPoint.X) > Constant.力学计算精度.距离精度;
                                            // Example: ends at X 0 and X 5 take this branch; ends
                                            // with equal X take the else branch, where the cases
                                            // map to different sides.
                                            if (isX)
                                            {
                                                // On an edge whose ends differ in X: x 3 needs CW
                                                // winding, x 2 needs CCW winding, and x 0 and 1
                                                // build a 面1 rect from the whole material. Indices 4
                                                // and 5 match no case and add nothing, yet still set
                                                // containersideflag.
                                                switch (x)
                                                {
                                                    case 3:
                                                        // Empty shells are filtered out before the first
                                                        // element of a shell is read.
                                                        var series2 = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
                                                        if (series2 != null && series2.Count() > 0)
                                                        {
                                                            foreach (var items in series2)
                                                            {
                                                                // The winding of the first face's first boundary
                                                                // decides whether this shell contributes.
                                                                var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                                // Only CW shells produce a 面3 rect here. The loop
                                                                // keeps going through the shells until one is CW and
                                                                // its curve clone is a Line3D.
                                                                if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                                {
                                                                    // l1 is null when the clone is not a Line3D; such a
                                                                    // shell is skipped and the search moves on to the
                                                                    // next shell.
                                                                    var l1 = item.Curve.Clone() as GIS.Geometry3D.Line3D;
                                                                    if (l1 != null)
                                                                    {
                                                                        // The cloned edge is reversed before use, so the
                                                                        // rect receives the edge running from its original
                                                                        // end to its original start.
                                                                        l1.Reverse();

                                                                        // b and e only time the constructor. Debug.WriteLine
                                                                        // prints only in builds that define DEBUG, so the
                                                                        // timing does not affect the results.
                                                                        DateTime b = DateTime.Now;
                                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面3, l1, null);
                                                                        
                                                                        DateTime e = DateTime.Now;
                                                                        System.Diagnostics.Debug.WriteLine("面3  " + (e - b).TotalMilliseconds);

                                                                        // The side rect is added only when its Height is
                                                                        // positive, but the cut below uses it either way.
                                                                        if (psrect2 != null && psrect2.Height > 0)
                                                                        {
                                                                            o.Add(psrect2);
                                                                        }

                                                                        #region 增加顶面和底面
                                                                        // Top and bottom pieces are made only when a level
                                                                        // matched; a null containerSideType skips this
                                                                        // region.
                                                                        if (containerSideType != null)
                                                                        {

                                                                            // This rect is built from the combined side flags
                                                                            // and a three-entry direction list whose middle
                                                                            // entry is positive Z and whose other entries are
                                                                            // null.
                                                                            var psrect = new PropertyShareRect(i.DeductInfo().Component, c, (SideType)containerSideType, new List<Vector>
                                                        {
                                                            null,
                                                            new Vector(GIS.Geometry3D.Direction.PositiveZ),
                                                            null
                                                        }, null);
                                                                            // psrect is replaced by the result of cutting it
                                                                            // with the side rect, and each resulting piece is
                                                                            // then judged on its own.
                                                                            psrect = psrect.Cut(psrect2);
                                                                            // A null or empty cut result adds nothing extra.
                                                                            if (psrect != null && psrect.Count() > 0)
                                                                            {
                                                                                foreach (var piece in psrect)
                                                                                {
                                                                                    // Pieces with zero or negative Height are dropped
                                                                                    // one by one; the rest are added to o separately.
                                                                                    if (piece.Height > 0)
                                                                                    {
                                                                                        o.Add(piece);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        #endregion

                                                                        // Leaves the shell loop after the first CW shell
                                                                        // with a Line3D curve has been handled.
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Ends case 3 after the shell search, whether or not
                                                        // a CW shell was found.
                                                        break;
                                                    // Mirror of case 3 for 面2: only CCW shells
                                                    // contribute, with the same reversal, timing, Height
                                                    // check and top/bottom cut.
                                                    case 2:
                                                        var series = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
                                                        if (series != null && series.Count() > 0)
                                                        {
                                                            foreach (var items in series)
                                                            {
                                                                var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                                if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                                {
                                                                    // As in case 3, a clone that is not a Line3D makes
                                                                    // this shell be skipped.
                                                                    var l1 = item.Curve.Clone() as GIS.Geometry3D.Line3D;
                                                                    if (l1 != null)
                                                                    {
                                                                        l1.Reverse();


                                                                        DateTime b = DateTime.Now;
                                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面2, l1, null);
                                                                        DateTime e = DateTime.Now;
                                                                        System.Diagnostics.Debug.WriteLine("面2  " + (e - b).TotalMilliseconds);
                                                                        if (psrect2 != null && psrect2.Height > 0)
                                                                        {
                                                                            o.Add(psrect2);
                                                                        }

                                                                        #region 增加顶面和底面
                                                                        if (containerSideType != null)
                                                                        {
                                                                            var psrect = new PropertyShareRect(i.DeductInfo().Component, c, (SideType)containerSideType, new List<Vector>
                                                        {
                                                            null,
                                                            new Vector(GIS.Geometry3D.Direction.PositiveZ),
                                                            null
                                                        }, null);

                                                                            psrect = psrect.Cut(psrect2);
                                                                            if (psrect != null && psrect.Count() > 0)
                                                                            {
                                                                                foreach (var piece in psrect)
                                                                                {
                                                                                    if (piece.Height > 0)
                                                                                    {
                                                                                        o.Add(piece);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        #endregion

                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    // Indices 1 and 0 share one body on this branch;
                                                    // only x 1 reverses the material.
                                                    case 1:
                                                    case 0:
                                                        // The clone is the object that gets reversed and
                                                        // passed on; when the Clone result is not a
                                                        // GeneralMaterial the cast yields null.
                                                        var amterial = containerMaterial.Clone() as GeneralMaterial;

                                                        // Example: an attribute matched at x 1 builds the 面1
                                                        // rect from the reversed clone; a match at x 0 uses
                                                        // the clone unreversed.
                                                        if (x == 1)
                                                        {
                                                            amterial.Reverse();
                                                        }


                                                        DateTime b1 = DateTime.Now;

                                                        // The whole material, not an edge curve, is passed
                                                        // for this side.
                                                        var psrect1 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面1, amterial, null);

                                                        DateTime e1 = DateTime.Now;
                                                        System.Diagnostics.Debug.WriteLine("面1  " + (e1 - b1).TotalMilliseconds);

                                                        // Only a positive Height is recorded, and no
                                                        // top/bottom pieces are made for these indices.
                                                        if (psrect1 != null && psrect1.Height > 0)
                                                        {
                                                            o.Add(psrect1);
                                                        }

                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // On an edge whose ends share X, x 2 needs CCW and x
                                                // 3 needs CW, as on the other branch. Here x 0 and 1
                                                // instead build a 面0 rect from containerMaterial
                                                // itself, with no clone or reversal.
                                                switch (x)
                                                {
                                                    // Same steps as case 2 on the other branch: a
                                                    // reversed 面2 edge rect from the first CCW shell,
                                                    // plus top/bottom pieces when a level matched.
                                                    case 2:
                                                        var series1 = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
                                                        if (series1 != null && series1.Count() > 0)
                                                        {
                                                            foreach (var items in series1)
                                                            {
                                                                var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                                if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                                {
                                                                    // A shell whose curve clone is not a Line3D is
                                                                    // passed over, and the search continues.
                                                                    var l1 = item.Curve.Clone() as GIS.Geometry3D.Line3D;
                                                                    if (l1 != null)
                                                                    {
                                                                        l1.Reverse();

                                                                        DateTime b = DateTime.Now;
                                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面2, l1, null);
                                                                        DateTime e = DateTime.Now;
                                                                        System.Diagnostics.Debug.WriteLine("面2  " + (e - b).TotalMilliseconds);

                                                                        if (psrect2 != null && psrect2.Height > 0)
                                                                        {
                                                                            o.Add(psrect2);
                                                                        }

                                                                        #region 增加顶面和底面
                                                                        if (containerSideType != null)
                                                                        {
                                                                            var psrect = new PropertyShareRect(i.DeductInfo().Component, c, (SideType)(containerSideType), new List<Vector>
                                                        {
                                                            null,
                                                            new Vector(GIS.Geometry3D.Direction.PositiveZ),
                                                            null
                                                        }, null);

                                                                            psrect = psrect.Cut(psrect2);
                                                                            if (psrect != null && psrect.Count() > 0)
                                                                            {
                                                                                foreach (var piece in psrect)
                                                                                {
                                                                                    if (piece.Height > 0)
                                                                                    {
                                                                                        o.Add(piece);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        #endregion

                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    // Same steps as case 3 on the other branch: a
                                                    // reversed 面3 edge rect from the first CW shell,
                                                    // plus top/bottom pieces cut against it.
                                                    case 3:
                                                        var series = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
                                                        if (series != null && series.Count() > 0)
                                                        {
                                                            foreach (var items in series)
                                                            {
                                                                var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                                if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                                {
                                                                    var l1 = item.Curve.Clone() as GIS.Geometry3D.Line3D;
                                                                    if (l1 != null)
                                                                    {
                                                                        l1.Reverse();

                                                                        DateTime b = DateTime.Now;
                                                                        var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面3, l1, null);

                                                                        DateTime e = DateTime.Now;
                                                                        System.Diagnostics.Debug.WriteLine("面3  " + (e - b).TotalMilliseconds);


                                                                         if (psrect2 != null && psrect2.Height > 0)
                                                                        {
                                                                            o.Add(psrect2);
                                                                        }

                                                                        #region 增加顶面和底面
                                                                        if (containerSideType != null)
                                                                        {
                                                                            var psrect = new PropertyShareRect(i.DeductInfo().Component, c, (SideType)containerSideType, new List<Vector>
                                                        {
                                                            null,
                                                            new Vector(GIS.Geometry3D.Direction.PositiveZ),
                                                            null
                                                        }, null);
                                                                            psrect = psrect.Cut(psrect2);
                                                                            if (psrect != null && psrect.Count() > 0)
                                                                            {
                                                                                foreach (var piece in psrect)
                                                                                {
                                                                                    if (piece.Height > 0)
                                                                                    {
                                                                                        o.Add(piece);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        #endregion

                                                                        // Ends the shell search once one CW shell has
                                                                        // produced its rects.
                                                                        break;

                                                                    }
                                                                }
                                                            }
                                                        }




                                                        break;
                                                    // Both indices give the same 面0 rect, so an
                                                    // attribute at x 0 or at x 1 has the same effect on
                                                    // this branch.
                                                    case 1:
                                                    case 0:
                                                        // containerMaterial is passed directly here, whereas
                                                        // the other branch passes a clone.
                                                        var psrect1 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面0, containerMaterial, null);
                                                        if (psrect1 != null && psrect1.Height > 0)
                                                        {
                                                            o.Add(psrect1);
                                                        }
                                                        break;
                                                }

                                            }
                                            // Reached for any index once the first edge is a
                                            // vertical BLine, even when the chosen case added
                                            // nothing, so the fallback scan is skipped.
                                            containersideflag = true;
                                        }
                                    }
                                    // Stops the index loop at the first attribute match; later
                                    // indices are never tried for this container.
                                    break;
                                }
                            }
                            // Fallback: every vertical straight edge of the container yields a 面2
                            // or 面3 rect, chosen by its X extent and the winding of the first
                            // non-empty shell, with no top/bottom pieces.
                            if (!containersideflag)
                            {
                                ///约束墙扣减块料
                                foreach (var item in containerMaterial.Brep.Edges)
                                {
                                    if (item.Curve is GIS.Geometry2D.BLine)
                                    {
                                        var line = item.Curve as GIS.Geometry2D.BLine;
                                        if (line != null && line.IsVertical)
                                        {

                                            // The rects in this scan receive their side explicitly
                                            // rather than through containerSideType.
                                            containerSideType |= SideType.面0;
                                            containerSideType |= SideType.面1;

                                            ///通过坐标方向判断侧面的坐标方向。
                                            bool isX = Math.Abs(item.Curve.PointAtStartPoint.X - item.Curve.PointAtEndPoint.X) > Constant.力学计算精度.距离精度;
                                            // For an edge whose ends differ in X, CCW winding
                                            // gives 面2 and CW gives 面3; other directions add
                                            // nothing.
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

                                                        if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                        {
                                                            containerSideType |= SideType.面2;
                                                            // The edge curve is passed as a Line3D cast of its
                                                            // clone without reversal, whereas the attribute path
                                                            // reverses it.
                                                            var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面2, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                            if (psrect2 != null && psrect2.Height > 0)
                                                            {
                                                                o.Add(psrect2);
                                                            }
                                                        }
                                                        else if (seriesDir == GIS.Geometry2D.LinearDirection.CW)
                                                        {
                                                            containerSideType |= SideType.面3;
                                                            var psrect2 = new PropertyShareRect(i.DeductInfo().Component, c, SideType.面3, item.Curve.Clone() as GIS.Geometry3D.Line3D, null);
                                                            if (psrect2 != null && psrect2.Height > 0)
                                                            {
                                                                o.Add(psrect2);
                                                            }
                                                        }
                                                        // Only the first non-empty shell is consulted for
                                                        // each edge, and the edge loop then moves on.
                                                        break;
                                                    }
                                                }


                                            }
                                            else
                                            {
                                                // When the edge's ends share X the mapping flips:
                                                // CCW gives 面3 and CW gives 面2.
                                                var series = from brep in containerMaterial.Brep.BrepShells where brep.Count > 0 select brep;
                                                if (series != null && series.Count() > 0)
                                                {
                                                    foreach (var items in series)
                                                    {
                                                        var seriesDir = items[0].Faces[0].Boundaries[0].Direction;

                                                        if (seriesDir == GIS.Geometry2D.LinearDirection.CCW)
                                                        {
                                                            containerSideType |= SideType.面3;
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
                                                        // As above, the first non-empty shell alone decides
                                                        // the side, and the next vertical edge is then
                                                        // processed.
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
}
