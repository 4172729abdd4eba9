/*
 * Builds the initialization result for a PIAOCHUANG component exported under the "DGD" key. It
 * rethrows any error stored on the component and registers the component, then continues only when
 * the geometry is an IPiaoChuangGeometry. A MyFConfig of "I" draws a flat profile in the YZ plane
 * and, if GetIsHasBabine is true, adds DINBAN cut solids. Any other value centres the component
 * and, if GetIsHasBabine is true, revolves a profile into a BABINE solid. Each solid is assigned
 * to GeometryResult1 or GeometryResult2 before the matching AddGeometryToMap call with
 * GEOMETRY_IDX1 or GEOMETRY_IDX2.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// NonShared makes MEF create a separate calculator instance for each import of this export.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PIAOCHUANG, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangDgdCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        /// <summary>
        /// The component is added as a model instance before the geometry check, so even a
        /// non-IPiaoChuangGeometry component comes back registered, with nothing else in the
        /// result.
        /// </summary>
        public InterResult Calculate(CalculatorOptions options)
        {
            var inter = new InterResult();
            var runner = options.Work;
            var doc = runner.Document;
            var c = options.Component;
            var err = c.Error;
            // A stored component error is thrown before anything is added, so a failing component
            // yields no partial result.
            if (err != null)
                throw err;

            inter.AddModelInstance(c);

            var g = c.Geometry as IPiaoChuangGeometry;
            if (g == null)
                return inter;
            // isHasunder gates both the DINBAN solids in the "I" branch and the whole BABINE
            // branch below.
            var isHasunder = g.GetIsHasBabine();


            var solid = doc.SolidCreator.CreateCuboidSolid(g.GetLength(), g.GetThickness(),
                                                               g.GetHeight());
            
            // Only the exact string "I" takes this branch; null or any other value, including
            // lower-case "i", falls to the centred branch.
            if (g.MyFConfig == "I")
            {

                var width = g.GetHeight();

                // The profile rectangle sits at x = 0 and spans Y from 0 to -length and Z from 0
                // to width; length 1200 and height 800 give corners (0,0,800), (0,0,0),
                // (0,-1200,0) and (0,-1200,800). It is mapped even when isHasunder is false.
                var baseLine = ProfileUtil.CreateFace(
                     c,
                     _GeometryUtils.Freeze(
                         new Point3D(0, 0, width),
                         new Point3D(0, 0, 0),
                         new Point3D(0, -g.GetLength(), 0),
                         new Point3D(0, -g.GetLength(), width)));

                inter.AddGeometryToMap(DbIdxEnum.GEOMETRY_PROFILE, baseLine);

                // The three DINBAN reads pass width / 4, length / 4 and thickness as their last
                // argument; for height 800, length 1200 and thickness 18 these are 200, 300 and
                // 18, and every later point then uses y = dinbanx / 2 = 9.
                if (isHasunder)
                {
                    //创建底部线
                    var dinbanz = CalcUtils.GetParameterValue(c, ComponentEnumPule.DINBANZ, width / 4);
                    var dinbany = CalcUtils.GetParameterValue(c, ComponentEnumPule.DINBANY, g.GetLength()/4);
                    var dinbanx = CalcUtils.GetParameterValue(c, ComponentEnumPule.DINBANX, g.GetThickness());
                    // DINBANBOLED picks the layout: when true the arc is anchored at Z = dinbanz
                    // and a lone piece moves by -length in Y; when false the arc sits at width -
                    // dinbanz and a lone piece moves by -length / 2.
                    var boleValue = CalcUtils.GetParameterValue<bool,long>(c, ComponentEnumPule.DINBANBOLED);
                    if (boleValue)
                    //制口宽度
                    {
                        //同时启用
                        if (dinbany > 0 && dinbanz > 0)
                        {
                            // With both DINBANY and DINBANZ positive, an arc and three lines form
                            // one cross-section, in the order line, arc, line1, line2. Only Z
                            // differs between the points: with width 800, dinbanz 200 and dinbany
                            // 300, the lines run 600→800, 800→500 and 600→500.
                            var circle = doc.CurveCreater.CreateArc(new Point3D(0, dinbanx/2, dinbanz),
                                                                    new Point3D(0, dinbanx/2, 0),
                                                                    new Point3D(0, dinbanx/2, dinbanz), dinbanx,
                                                                    StartXType.PositiveX);


                            var line = doc.CurveCreater.CreateLine(new Point3D(0, dinbanx/2, width - dinbanz),
                                                                   new Point3D(0, dinbanx/2, width));

                            var line1 = doc.CurveCreater.CreateLine(
                                new Point3D(0, dinbanx/2, width),
                                new Point3D(0, dinbanx/2, width - dinbany));


                            var line2 =
                                doc.CurveCreater.CreateLine(
                                    new Point3D(0, dinbanx/2, width - dinbanz), 
                                    new Point3D(0, dinbanx/2, width - dinbany));

                            var newFace = doc.FrameCreater.CreateCrossSectionCCL(line, circle, line1, line2);
                            var solid1 =
                                _GeometryUtils.CreateExtrusionToPlaneFromFace(doc, newFace, g.GetHeight());

                            c.GeometryResult1 = solid1;
                            inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                        }
                        else
                        {
                            // This else runs when at most one of dinbany and dinbanz is positive,
                            // so at most one of the two blocks below runs and they never overwrite
                            // each other's GeometryResult1. The lone DINBANY piece spans Z from
                            // width down to width - dinbany (800 to 500) and is moved to the far
                            // end of the profile by -length in Y.
                            if (dinbany > 0)
                            {
                                //做一个矩形 其他加工成异形 dinbanx/2
                                var solid1 =
                                    _GeometryUtils.CreateExtrusionToPlaneFromSolidCurve(
                                        new Point3D(0, dinbanx / 2, width),
                                        g.GetHeight(), new Point3D(0, dinbanx/2, width - dinbany)).CreateTransform(
                                        doc.TransformCreater.CreateTranslation(new Point3D(0, -g.GetLength(), 0)));

                                c.GeometryResult1 = solid1;
                                inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                            }
                            // For DINBANZ alone, the arc is built twice: once starting PositiveX
                            // and once NegativeX, both moved by -length in Y. Each arc is paired
                            // with the line from width - dinbanz to width to make one gap section
                            // above and one below.
                            if (dinbanz > 0)
                            {
                                var circle = doc.CurveCreater.CreateArc(new Point3D(0, dinbanx/2, dinbanz),
                                                                        new Point3D(0, dinbanx/2, 0),
                                                                        new Point3D(0, dinbanx/2, dinbanz),
                                                                        dinbanx, StartXType.PositiveX).
                                    CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0,-g.GetLength(),0)));

                                var circle1 = doc.CurveCreater.CreateArc(new Point3D(0, dinbanx/2, dinbanz),
                                                                        new Point3D(0, dinbanx/2, 0),
                                                                        new Point3D(0, dinbanx/2, dinbanz),
                                                                        dinbanx, StartXType.NegativeX).
                                    CreateTransform(doc.TransformCreater.CreateTranslation(new Point3D(0, -g.GetLength(), 0)));
                                var line = doc.CurveCreater.CreateLine(new Point3D(0, dinbanx/2, width - dinbanz),
                                                                       new Point3D(0, dinbanx/2, width));
                                var face = doc.FrameCreater.CreateGapSectionAbove(circle, line);

                                var face1 = doc.FrameCreater.CreateGapSectionBelow(circle1, line);
                                // This is the only DINBAN case that fills GeometryResult2 and
                                // GEOMETRY_IDX2 as well as slot 1.
                                var solid1 =
                                    _GeometryUtils.CreateExtrusionToPlaneFromFace(doc, face, g.GetHeight());
                                c.GeometryResult1 = solid1;
                                inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);

                                var solid2 =
                                  _GeometryUtils.CreateExtrusionToPlaneFromFace(doc, face1, g.GetHeight());
                                c.GeometryResult2 = solid2;
                                inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX2);
                            }

                        }
                    }
                    else
                    {
                        //制口高度
                        if (dinbany > 0 && dinbanz > 0)
                        {
                            var circle = doc.CurveCreater.CreateArc(new Point3D(0, dinbanx/2, width - dinbanz),
                                                                    new Point3D(0, dinbanx/2, width),
                                                                    new Point3D(0, dinbanx/2, width - dinbanz), dinbanx,
                                                                    StartXType.NegativeX);


                            var line = doc.CurveCreater.CreateLine(new Point3D(0, dinbanx/2, 0),
                                                                   new Point3D(0, dinbanx/2, dinbanz));

                            var line1 = doc.CurveCreater.CreateLine(
                                new Point3D(0, dinbanx/2, width),
                                new Point3D(0, dinbanx/2, width - dinbany));

                            var line2 =
                                doc.CurveCreater.CreateLine(
                                    new Point3D(0, dinbanx/2, width - dinbany),
                                    new Point3D(0, dinbanx/2, dinbanz));

                            var newFace = doc.FrameCreater.CreateCrossSectionCCL(line, circle, line1, line2);
                            var solid1 =
                                _GeometryUtils.CreateExtrusionToPlaneFromFace(doc, newFace, g.GetHeight());

                            
                            c.GeometryResult1 = solid1;
                            inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                        }
                        else
                        {
                            // This matches the flag-on DINBANY piece except for the shift, which
                            // is only -length / 2, e.g. -600 for length 1200.
                            if (dinbany > 0)
                            {
                                //做一个矩形 其他加工成异形 dinbanx/2
                                var solid1 =
                                    _GeometryUtils.CreateExtrusionToPlaneFromSolidCurve(
                                        new Point3D(0, dinbanx/2, width),
                                        g.GetHeight(), new Point3D(0, dinbanx/2, width - dinbany)).CreateTransform(
                                        doc.TransformCreater.CreateTranslation(new Point3D(0, -g.GetLength()/2, 0)));
                                c.GeometryResult1 = solid1;
                                inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                            }
                            // The lone DINBANZ piece is a plain extrusion from Z = width - dinbanz
                            // down to 0 (600 to 0 in the example), shifted by -length / 2; no arcs
                            // are used on this path.
                            if (dinbanz > 0)
                            {
                                //做一个矩形 其他加工成异形
                                var solid1 =
                                    _GeometryUtils.CreateExtrusionToPlaneFromSolidCurve(
                                        new Point3D(0, dinbanx/2, width - dinbanz),
                                        g.GetHeight(), new Point3D(0, dinbanx/2, 0)).CreateTransform(
                                        doc.TransformCreater.CreateTranslation(new Point3D(0, -g.GetLength()/2, 0)));
                                c.GeometryResult1 = solid1;
                                inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                            }

                        }
                    }
                }
            }
            else
            {
                // The inherited AlignCenter runs whether or not a BABINE solid follows.
                AlignCenter(c);
                //g中的长和宽 其实是应该在右侧的 所以从发送过来的数据来看长宽是颠倒的 但这边标记的坐标系是左侧的长宽
                if (isHasunder)
                {
                    // BABINEANGLE and BABINEZHI are read with 0 as the last argument. The angle
                    // drives the clockwise rotation of each revolve, and BABINEZHI is the Z of the
                    // first axis point.
                    var babineangle = CalcUtils.GetParameterValue(c, ComponentEnumPule.BABINEANGLE, 0);
                    var babinezhi = CalcUtils.GetParameterValue(c, ComponentEnumPule.BABINEZHI, 0);
                    var iszhishen = CalcUtils.GetParameterValue<bool, long>(c, ComponentEnumPule.BABINEBOLED);
                    //在xy平面
                    var baseLine = ProfileUtil.CreateFace(
                    c,
                    _GeometryUtils.Freeze(
                        new Point3D(0, 0, 0),
                        new Point3D(g.GetLength(), 0, 0),
                        new Point3D(0, 0, g.GetThickness()),
                        new Point3D(0, 0, g.GetThickness()/2)));


                    // The profile points are (0,0,0), (length,0,0), (0,0,thickness) and
                    // (0,0,thickness / 2); length 600 and thickness 40 give (600,0,0), (0,0,40)
                    // and (0,0,20). The profile is mapped before any revolve.
                    inter.AddGeometryToMap(DbIdxEnum.GEOMETRY_PROFILE, baseLine);

                    // With BABINEBOLED off, one revolve about the axis through (length / 2,
                    // thickness / 2, babinezhi) and (length / 2, 0, 0) is made, e.g. (300,20,0)
                    // and (300,0,0) for the numbers above. It is then rotated clockwise by
                    // babineangle.
                    if (!iszhishen)
                    {
                        var solid1 =
                                 SolidUtils.SolidRevolve(
                                     c.Document.Application.Create,
                                     baseLine,
                                     new Point3D(g.GetLength()/2, g.GetThickness()/2, babinezhi),
                                     new Point3D(g.GetLength()/2, 0, 0)).CreateTransform(
                                         doc.TransformCreater.CreateRotationTransformCW(babineangle));
                        c.GeometryResult1 = solid1;
                        inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                    }
                    else
                    {
                        // A zero BABINEZHI with the flag on builds exactly the same single solid
                        // as the flag-off case, so only a non-zero BABINEZHI produces the mirrored
                        // pair.
                        if (babinezhi == 0)
                        {
                            var solid1 =
                                    SolidUtils.SolidRevolve(
                                        c.Document.Application.Create,
                                        baseLine,
                                        new Point3D(g.GetLength()/2, g.GetThickness()/2, babinezhi),
                                        new Point3D(g.GetLength()/2, 0, 0)).CreateTransform(
                                    doc.TransformCreater.CreateRotationTransformCW(babineangle));

                            c.GeometryResult1 = solid1;
                            inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                        }
                        else
                        {
                            var solid1 =
                                         SolidUtils.SolidRevolve(
                                             c.Document.Application.Create,
                                             baseLine,
                                             new Point3D(g.GetLength()/2, g.GetThickness()/2, babinezhi),
                                             new Point3D(g.GetLength()/2, 0, 0)).CreateTransform(
                                         doc.TransformCreater.CreateRotationTransformCW(babineangle));

                            // The second revolution is rotated by the negative angle, and the two
                            // are unioned into one symmetric solid. As in the other branches,
                            // this result is added to the map.
                            var solid2 =
                                                     SolidUtils.SolidRevolve(
                                                         c.Document.Application.Create,
                                                         baseLine,
                                                          new Point3D(g.GetLength()/2, g.GetThickness()/2, babinezhi),
                                                         new Point3D(g.GetLength()/2, 0, 0)).CreateTransform(
                                                     doc.TransformCreater.CreateRotationTransformCW(
                                                         0-babineangle));
                            c.GeometryResult1 = TTSolidUtils.CreateBoolean(solid2, solid1, BooleanOperationsType.Union);
                            inter.AddGeometryToMap(withModelInstanceIndex: DbIdxEnum.GEOMETRY_IDX1);
                        }
                    }
                }
            }

            return inter;
        }
    }
}
