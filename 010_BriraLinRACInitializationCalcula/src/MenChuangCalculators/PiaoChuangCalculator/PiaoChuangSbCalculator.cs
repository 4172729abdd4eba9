/*
 * Builds the initialization result for a PIAOCHUANG component under the "Sb" key. After rethrowing
 * any stored error and registering the component, it sets GeometryResult to a length × thickness ×
 * height cuboid when the geometry is an IPiaoChuangGeometry. A MyFConfig of "I" top-aligns the
 * board and recomputes its ZhiKou solids and AnZhuangWeis; any other value centres it. Only "I"
 * with an open groove calls CreateGrooveSolid, which combines cut solids with the board for
 * GeometryResult1 and, on the slot path, writes GeometryResult2 itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;
using IEdgeArray = BriraLin.RAC.Core.Calculate.PropertyAdapter.EdgeLoop;
using TTSolidUtils = BriraLin.RAC.Geometry.TTSolidUtils;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "Sb")]
    public class PiaoChuangSbCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var inter = new InterResult();
            var runner = options.Work;
            var c = options.Component;
            var err = c.Error;
            if (err != null)
                throw err;

            // Registration precedes the geometry check, so a non-IPiaoChuangGeometry component
            // still appears in the result.
            inter.AddModelInstance(c);

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;

            var length = g.GetLength();
            var thickness = g.GetThickness();
            var solid = runner.Document.SolidCreator.CreateCuboidSolid( length, thickness , g.GetHeight());
            inter.AddModelInstance(c);
            c.GeometryResult = solid;
            var form = g.MyFConfig;
            var isVertical = form == "I";
            if (isVertical)
            {
                // AlignTop runs before GetZhiKouSolid, GetZhiKouSolid1 and GetAnZhuangWeis, so all
                // of them see the moved board.
                _GeometryUtils.AlignTop(c);
              
                 var solids = new List<ISolid>();
                //计算有制口的板材
                if (g.GetIsHasPin0())
                {
                    //计算0制口
                    var solid0 = c.GetZhiKouSolid();
                    if(solid0!=null)
                        solids.Add(solid0);
                }
                if (g.GetIsHasPin1())
                {
                    //计算1制口
                    var solid1=c.GetZhiKouSolid1();
                     if(solid1!=null)
                           solids.Add(solid1);
                }

                //安装位因为板件位置改变需要重新计算
                c.GetAnZhuangWeis();

            }
			else
                AlignCenter(c);

            //不开槽或者斜形类型的不计算
            if (isVertical&&g.GetIsHasOpenGroove())
            {
                // The Cuboid wraps the same solid that became GeometryResult, together with the
                // three dimensions used to build it.
                var grooveSolid = CreateGrooveSolid(c, g, new Cuboid(solid, length, thickness, g.GetHeight()));
                // CreateGrooveSolid returns the unmodified board solid when its parameters are
                // rejected, so a non-null result does not by itself mean a groove was cut.
                if (grooveSolid != null)
                {
                    inter.AddModelInstance(c, DbIdxEnum.GEOMETRY_IDX1);
                    c.GeometryResult1 = grooveSolid;
                }
            }

            return inter;
        }


        /// <summary>
        /// Reads the groove parameters and locates the groove face from a line derived from the
        /// board's first edge. It then subtracts the optional solid3 from the board and combines
        /// the result with the optional solid5. On the ISCANSLOT path it also assigns
        /// c.GeometryResult2.
        /// </summary>
        private ISolid CreateGrooveSolid(ModelInstance c, IPiaoChuangGeometry geometry, Cuboid board)
        {
            var runner = c.Work;
            var doc = runner.Document;
            // The trailing 6, 15, 15 and 10 are passed with each key. Besides the zero checks,
            // glen and grow must both exceed gla, so with gla 6 a grow of 6 or less returns the
            // board as is.
            var gla = CalcUtils.GetParameterValue(c, ComponentEnumPule.SBGROOVEL, 6); //槽宽（开槽深度）
            var grow = CalcUtils.GetParameterValue(c, ComponentEnumPule.SBIGROOVES, 15); //起槽位置
            var glen = CalcUtils.GetParameterValue(c, ComponentEnumPule.SBGROOVEE, 15); //收槽位置
            var gdep = CalcUtils.GetParameterValue(c, ComponentEnumPule.SBGROOVED, 10); //槽深
            var material = CalcUtils.GetParameterEnum(c, ComponentEnumPule.MATERIALS); //材质

            //开槽前后位置距离起始位置的距离
            if (glen <= gla || grow <= gla || isZero(gla) || isZero(glen) || isZero(grow))
            {
                //任何一个数值为0时直接返回原实体
                return board.Solid;
            }

            //计算出宽度的两条线段
            var c1 = board.GetEdges().Select(
                edgeArray1 =>
                {
                    // Select is lazy and FirstOrDefault pulls one element, so only the first edge
                    // of the first edge array is read. Its ends are shifted by board.Height / 2 in
                    // X to give c1.
                    var edge = (from int index in Enumerable.Range(0, edgeArray1.EdgeCount) select edgeArray1.GetEdge(index)).FirstOrDefault();
                    var p1 = edge.Value.StartPoint();
                    var p2 = edge.Value.EndPoint();
                    //以高度为中心线 画一条向宽度方向的线段
                    return doc.CurveCreater.CreateLine(
                        new Point3D(p1.X + board.Height / 2, p1.Y, p1.Z),
                        new Point3D(p2.X + board.Height / 2, p2.Y, p2.Z));
                }).FirstOrDefault();
            //通过宽度线段平移 开槽长度深度位置找到开槽 底面线段
            var c2 = doc.CurveCreater.MoveCurve(c1, new Point3D(grow - board.Width, 0 - (board.Length - gla) / 2, 0));
            // c2 is c1 moved by (grow - board.Width, -(board.Length - gla) / 2, 0), and c3 is c2
            // moved a further glen - grow in X. Length 100 and gla 6 give a Y shift of -47, and
            // with grow = glen = 15, c3 coincides with c2.
            var c3 = doc.CurveCreater.MoveCurve(c2, new Point3D(glen - grow, 0, 0));

            var frame = doc.FrameCreater.CreateRectFrame(c2, c3, doc.CurveCreater.MoveCurve(c1, new Point3D(glen - board.Width, 0 - (board.Length - gla) / 2, 0)), doc.CurveCreater.MoveCurve(c1, new Point3D(grow - board.Width, 0 - (board.Length - gla) / 2, 0)));

            // The groove face is the first four-edge EdgeLoop in the frame that contains both c2
            // and c3.
            var iFace = frame.FindFace(primitive =>
              {
                  if (primitive is IEdgeArray)
                  {
                      var arr = primitive as IEdgeArray;
                      var size = arr.EdgeCount;
                      if (size == 4)
                      {
                          return arr.IncludeCurve(c2) && arr.IncludeCurve(c3);
                      }
                  }
                  return false;

              });
            
            var solid = board.Solid;
            ISolid solid3=null;
            ISolid solid2;
            
            // For materials 1, 2, 4 and 8, gdep doubles (10 becomes 20) and solid3 stays null. Any
            // other material builds solid3 from GetCenterLimitBodyPart(WIDTH, -(gla - Length /
            // 2)), e.g. 44 for Length 100 and gla 6. The Z shifts of -gdep / 2 and +gdep / 2
            // around that call cancel, and the part is then moved by -Length / 2 in Y and +Width /
            // 2 in X and labelled.
            if (material.EqualsAnySafe(1, 2, 4, 8))
            {
                   //大小芯板槽深是双倍，否则只有在起始线凸出
                   gdep = gdep * 2;
            } 
            else _GeometryUtils.NameSolidFaceLabel(solid3 = board.Solid
                              .CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0, 0, -(
                                  gdep / 2)))).GetCenterLimitBodyPart(
                                      BodyCenterLimitType.WIDTH,
                                      -(gla -
                                        board.Length /
                                        2))
                              .CreateTransform(
                                      doc.TransformCreater.CreateTranslation(new Point3D(0, 0, gdep / 2)))
                              .CreateTransform(
                                      doc.TransformCreater.CreateTranslation(new Point3D(0, -board.Length / 2, 0)))
                              .CreateTransform(
                                      doc.TransformCreater.CreateTranslation(new Point3D(board.Width / 2, 0, 0))));

            //工艺槽
            var createExtrusionBetween = doc.ExtrusionCreater.CreateExtrusionBetween(iFace, board.Width, true);
            // h1 is taken after the doubling: 5 for the default gdep, 10 for materials 1, 2, 4 and
            // 8.
            var h1 = gdep / 2;


            // solid4 exists only for SBGROOVEH above zero. Its rectangle spans Z from -(Length -
            // gla) to 0 and Y from 0 to h1 - h, e.g. -7 for h 12 and h1 5.
            var h = CalcUtils.GetParameterValue(c, ComponentEnumPule.SBGROOVEH, 0); 
            var solid4 = h <= 0?null: ProfileUtil.CreateFace(
              c,
              _GeometryUtils.Freeze(
                  new Point3D(0, 0, -(board.Length - gla)),
                  new Point3D(0, 0, 0),
                  new Point3D(0, -h+h1, 0),
                  new Point3D(0, -h+h1, -(board.Length - gla)))).WithType(BooleanOperationsType.Difference)
                                                 .CreateExtrusionToPlaneFromVector(new Vector3D(board.Width, 0, 0),
                                                                                   2);


            // h3 clamps h - h1 at zero, so solid5 reaches Y = -h3, the same -7 as solid4 when h ≥
            // h1. For 0 < h < h1, solid4 reaches positive Y and solid5 is null.
            var h3 = h >= h1 ? h - h1 : 0;
            var solid5 = h3 <= 0 ? null : ProfileUtil.CreateFace(
              c,
              _GeometryUtils.Freeze(
                  new Point3D(0, 0, -(board.Length - gla)),
                  new Point3D(0, 0, 0),
                  new Point3D(0, -h3, 0),
                  new Point3D(0, -h3, -(board.Length - gla)))).WithType(BooleanOperationsType.Difference)
                                                 .CreateExtrusionToPlaneFromVector(new Vector3D(board.Width, 0, 0),
                                                                                   2);


            //工艺槽排板用的实体---工艺槽排板以2mm为高度基准
            if (!material.EqualsAnySafe(12))
            {


                // With ISCANSLOT off, the board is returned minus solid3 when IsRelativeToSolid
                // holds, with solid5 applied if present, and GeometryResult2 is left untouched.
                var isCanSlot = CalcUtils.GetParameterValue<bool, long>(c, ComponentEnumPule.ISCANSLOT);
                if (!isCanSlot)
                {
                    if (solid.IsRelativeToSolid(solid3))
                        solid2 = solid.CreateBoolean(solid3, BooleanOperationsType.Difference);
                     else
                        solid2 = solid;
                    return solid5 != null ? solid2.CreateBoolean(solid5) : solid2;
                }
                else
                {
                 

                    // solid6 is a fixed 2-unit strip over the same Z range, extruded with 0 rather
                    // than 2.
                    var solid6 = ProfileUtil.CreateFace(
                      c,
                      _GeometryUtils.Freeze(
                          new Point3D(0, 0, -(board.Length - gla)),
                          new Point3D(0, 0, 0),
                          new Point3D(0, 2, 0),
                          new Point3D(0, 2, -(board.Length - gla)))).WithType(BooleanOperationsType.Difference)
                                                         .CreateExtrusionToPlaneFromVector(new Vector3D(board.Width, 0, 0),
                                                                                           0);

                  
                    var maxSlotWidth = CalcUtils.GetParameterValue(c, c.Work.GetDataReferenceMap()["slot.width.max"]);
                    var minSlotWidth = CalcUtils.GetParameterValue(c, c.Work.GetDataReferenceMap()["slot.width.min"]);
                   

                    // wid is the board length minus gla at both ends, e.g. 100 - 2 × 6 = 88.
                    var wid = board.Length - gla*2;
                    ISolid solid7 = null;
                    
                    var slotPieces = new List<ISolid>();
                    int start = 0;
                    // Lays down whole pieces of width maxSlotWidth in the -Y direction. For wid = 88 and
                    // maxSlotWidth = 20 this gives 4 pieces covering 80. A maxSlotWidth of 0 or less never ends
                    // the loop.
                    while ((start+1)*maxSlotWidth<=wid)
                    {
                        // Each whole piece is a maxSlotWidth × gdep × h cuboid placed at Y =
                        // -start × maxSlotWidth, giving 0, -20, -40 and -60 in the example.
                        var piece = doc.SolidCreator.CreateCuboidSolid(maxSlotWidth, gdep ,h).CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0,-start*(maxSlotWidth),0)));
                        slotPieces.Add(piece);
                        start++;
                    }
                  
                    var wholePieceCount=  Math.Floor(wid / maxSlotWidth);

                   
                    // A remainder of at least minSlotWidth becomes one narrower piece. For 88 - 80 = 8
                    // with minSlotWidth = 5, an 8-wide piece goes at -80.
                    if (wid-wholePieceCount* maxSlotWidth>=minSlotWidth)
                    {
                        var remainderPiece = doc.SolidCreator.CreateCuboidSolid(wid - wholePieceCount * maxSlotWidth, gdep,h).CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0, -wholePieceCount * (maxSlotWidth), 0)));
                        slotPieces.Add(remainderPiece);
                    }
                    else
                    {
                     
                        // A remainder below minSlotWidth is not used alone: it is combined with the last
                        // whole piece as two halves of (wid - lastWholePiece*maxSlotWidth). slotPieces[Count-1] throws
                        // when no whole piece fits.
                        var lastWholePiece = wholePieceCount-1;
                        // For wid 80 the remainder is 0, which is below any positive minSlotWidth,
                        // so no remainder piece is made and only the last whole piece is copied at
                        // -2 × gdep in Z. For wid 83 with minSlotWidth 5, a piece of (83 - 60) / 2
                        // = 11.5 goes at -60 along with its copy.
                        ISolid remainderPiece = null;
                        if (wid - wholePieceCount * maxSlotWidth != 0)
                        {
                             remainderPiece = doc.SolidCreator.CreateCuboidSolid((wid - lastWholePiece * maxSlotWidth) / 2, gdep,h).CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0, -lastWholePiece * (maxSlotWidth), 0)));
                        }
                        slotPieces.Add(slotPieces[slotPieces.Count-1].CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0,0,-gdep*2))));
                        var mergedPieces = TTSolidUtils.Merge(slotPieces, BooleanOperationsType.Union);
                        slotPieces.Clear();
                        slotPieces.Add(mergedPieces);
                        if (remainderPiece != null)
                        {
                            slotPieces.Add(remainderPiece);
                            slotPieces.Add(remainderPiece.CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0,0,-gdep * 2))));
                        
                            var mergedWithRemainder = TTSolidUtils.Merge(slotPieces, BooleanOperationsType.Union);
                            slotPieces.Clear();
                            slotPieces.Add(mergedWithRemainder);
                        }
                        

                      

                    }


                    // All pieces are unioned and moved by (0, -Length / 2 + gla, gdep), e.g. Y -44
                    // for Length 100 and gla 6.
                    solid7 = TTSolidUtils.Merge(slotPieces, BooleanOperationsType.Union).CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0,-board.Length/2+gla,gdep)));
                   
                    
                   


                    if (solid.IsRelativeToSolid(solid3))
                        solid2 = solid.CreateBoolean(solid3, BooleanOperationsType.Difference);
                    else
                        solid2 = solid;
                    // GeometryResult2 is written only when solid4 exists: solid4 minus the slot
                    // pieces, then combined with solid6.
                    if(solid4!=null)
                     c.GeometryResult2 = solid4.CreateBoolean(solid7, BooleanOperationsType.Difference).CreateBoolean(solid6);
                    if (solid5 != null)
                    {
                        return solid2.CreateBoolean(solid5);
                    }
                    else return solid2;
                }
            }
          
            // This path is taken for material 12. solid3 is null for materials 1,
            // 2, 4 and 8, and what CreateBoolean does with a null operand is not shown here.
            return solid.CreateBoolean(solid3, BooleanOperationsType.Difference);
        }
    }
}
