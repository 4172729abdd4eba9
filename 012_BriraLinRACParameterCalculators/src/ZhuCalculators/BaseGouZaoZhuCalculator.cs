/*
 * Builds the outline geometry of a 构造柱 from a path curve and section sizes, and finds which parts
 * of a column instance's section touch or miss the walls that intersect it. GetCurveLoops(path,
 * high, width, depth) relies on GetCurveToFace, which draws two short lines from the path's ends
 * with GetOneLineByCurve, turns them into a solid and picks a planar face through
 * GouZaoZhuService. When that face's normal is tilted or horizontal, its first loop is replaced by
 * a trapezoid. The second GetCurveLoops overload offsets two curves of a solid away from a wall's
 * start point and builds inner and outer loops. GouZaoZhuHelper reads the type's width and depth,
 * builds a solid around the wall curves and cuts the column solid at that solid's mid-height.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Queries;
using BriraLin.RAC.Core.DB.Properties.CalculationRuleItems;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.ParameterCalculators;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Common.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.DB.Rx.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱(Liang_Cell_Wall)参数计算器
    /// </summary>
    public abstract partial class BaseGouZaoZhuCalculator : BaseParameterCalculator
    {
        /// <summary>
        /// 获取构造柱的CurveLoops
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        protected IList<ICurveLoop> GetCurveLoops(ICurve path, XYZ high, double width, double depth)
        {
            // Both shift flags are passed as false, so the face comes only from the path, width
            // and depth.
            IFace face = GetCurveToFace(path, width, depth, false, false);

            IList<ICurveLoop> curves = face.GetEdgesAsCurveLoops();
            //构造柱挂墙面为倾斜面
            if (face.GetNormal().Z!=1 && face.GetNormal().Z!=0)
            {
                //获取倾斜边节点
                XYZ p2 = curves[0].AsEnumerable().First().GetEndPoint(1);
                // p2 and p3 are the end points of the first and of the last curve of the first
                // loop, and p5 and p6 are those points moved by the high vector. A normal Z of -1
                // also lands in this branch, because it is neither 1 nor 0.
                XYZ p3 = curves[0].AsEnumerable().Last().GetEndPoint(1);
                XYZ p5 = p2.Add(high);
                XYZ p6 = p3.Add(high);
                curves[0].Clear();
                // Only the first loop is replaced: path start, path end, p6 and p5 go to the
                // trapezoid builder with 0.1 as the last argument, and any later loops stay as
                // they are.
                curves[0] = GetTrapezoidToCurveLoop(path.GetEndPoint(0), path.GetEndPoint(1), p6, p5, 0.1);
            }
            //构造柱挂空墙
            else if (face.GetNormal().Z == 0)
            {
                curves = face.GetEdgesAsCurveLoops();

                XYZ p1 = path.GetEndPoint(1);
                curves = face.GetEdgesAsCurveLoops();
                // The loop's first curve always passes its own exact Y test, so p2 is that curve's
                // start point. The comparison uses == with no tolerance.
                XYZ p2 = curves[0].AsEnumerable().Where(i => i.GetEndPoint(0).Y == curves[0].AsEnumerable().First().GetEndPoint(0).Y).ToList()[0].GetEndPoint(0);
                // p3 mirrors p2 through p1, which is 2·p1 − p2: p1 (0,0,0) and p2 (−1,2,0) give p3
                // (1,−2,0).
                XYZ p3 = p1.Subtract(p2).Add(p1);
                // p4 is the start of the earliest curve whose start Y exactly equals that of the
                // loop's last curve, which may be an earlier curve than the last one.
                XYZ p4 = curves[0].AsEnumerable().Where(i => i.GetEndPoint(0).Y == curves[0].AsEnumerable().Last().GetEndPoint(0).Y).ToList()[0].GetEndPoint(0);
                // p5 mirrors p1 through p4, which is 2·p4 − p1: p1 (0,0,0) and p4 (3,1,0) give p5
                // (6,2,0).
                XYZ p5 = p4.Subtract(p1).Add(p4);
                curves[0].Clear();
                // Here only the Z part of high is passed as the last argument, not the whole
                // vector.
                curves[0] = GetTrapezoidToCurveLoop(path.GetEndPoint(0), path.GetEndPoint(1), p3, p5, high.Z);
            }


            // A face whose normal Z is exactly 1 keeps its loops unchanged.
            return curves;
        }

        /// <summary>
        /// 线转换成面
        /// </summary>
        /// <param name="path"></param>
        /// <param name="width"></param>
        /// <param name="depth"></param>
        /// <param name="shifPositivex"></param>
        /// <param name="shiftPositivey"></param>
        /// <returns></returns>
        protected IFace GetCurveToFace(ICurve path, double width, double depth, bool shifPositivex, bool shiftPositivey)
        {
            // The first line starts at the path's start and is sized by depth. The shift flags are
            // handed over in swapped order.
            ILine oneLine = GetOneLineByCurve(path, depth, shiftPositivey, shifPositivex);
            // Reversing the path makes the second line start at the path's end, and this line is
            // sized by width.
            ILine twoLine = GetOneLineByCurve(path.CreateReversed(), width, shifPositivex, shiftPositivey);
            ISolid path_Solid = this.GouZaoZhuService.GetSolidBy2Lines(oneLine, twoLine); //得到单面(求解面)。
            // When the path reports a NaN length, GetLengthByCurve supplies it instead. The
            // solid's faces are sorted by the path start and that length, and the Item of the
            // result is made planar.
            return this.GouZaoZhuService.GetPlanarByCurveLoops(this.GouZaoZhuService.GetBySortedCurveLoop(path_Solid.Faces.Cast<IFace>(), path.GetEndPoint(0), (double.IsNaN(path.Length) ? GetLengthByCurve(path) : path.Length)).Item);
        }

        /// <summary>
        /// 根据曲线路径生成线
        /// </summary>
        /// <param name="path"></param>
        /// <param name="width"></param>
        /// <param name="shifPositivex"></param>
        /// <param name="shiftPositivey"></param>
        /// <returns></returns>
        private ILine GetOneLineByCurve(ICurve path, double width, bool shifPositivex, bool shiftPositivey)
        {
            double w = width;
            XYZ p2 = null;
            XYZ p1 = path.GetEndPoint(0);
            // If start and end differ in Y, including any diagonal path, the line runs from the
            // start towards −Y. Otherwise it runs towards −X. A path from (0,0,0) to (5,0,0) gives
            // p2 (−w,0,0), and a path to (0,5,0) gives p2 (0,−w,0).
            if(p1.Y - path.GetEndPoint(1).Y != 0) {
                p2 = new XYZ(p1.X, p1.Y - w, p1.Z);
            }
            else
            {
                p2 = new XYZ(p1.X - w, p1.Y, p1.Z);
            }
            return this.GouZaoZhuService.GetLine(p1, p2);
        }

        /// <summary>
        /// 获取相交实体
        /// </summary>
        /// <param name="model_instance"></param>
        /// <param name="wall"></param>
        /// <returns></returns>
        public ISolid GetIntersertSolid(ModelInstance model_instance, ModelInstance wall)
        {
            // The result is the common volume of the two instances' solids, found with the
            // Intersect boolean operation.
            return GouZaoZhuService.Intersertion(model_instance.GetSolid(), wall.GetSolid(), RvtWrapper.Core.DB.BooleanOperationsType.Intersect);
        }

        /// <summary>
        /// 算出墙的方向
        /// </summary>
        /// <param name="solid"></param>
        /// <param name="model_instance"></param>
        /// <returns></returns>
        public int GetWallSideCount(ISolid solid, ModelInstance model_instance)
        {
            // Faces are read in order and the first match returns. A normal X of exactly 1 gives
            // 1, and a normal Y of exactly 1 gives 2.
            foreach (IFace item in solid.Faces)
            {
                if (item.GetNormal().X == 1)
                {
                    return 1;
                }
                else if (item.GetNormal().Y == 1)
                {
                    return 2;
                }
            }

            // The result is 0 when no face points exactly +X or +Y, for example when only −X or −Y
            // normals are present.
            return 0;
        }

        /// <summary>
        /// 通过剪切算出需要计算的体积
        /// </summary>
        /// <param name="path"></param>
        /// <param name="wall"></param>
        /// <param name="structCostActivedSolid"></param>
        /// <param name="structCostraint"></param>
        /// <param name="depth"></param>
        /// <param name="high"></param>
        /// <returns></returns>
        public IList<ICurveLoop> GetCurveLoops(ICurve path, ICurve wall, ISolid structCostActivedSolid, ModelInstance structCostraint, double depth, double high)
        {
            // FacesToSolid is called on the solid before any curves are read from it.
            this.FacesToSolid(structCostActivedSolid);
            // Only indices 0 and 1 are used below, so GetCurves must return at least two curves.
            IList<ICurve> curveloops = this.GetCurves(structCostActivedSolid, structCostraint);

            // Each curve is offset by high, in the direction that runs from the wall's start point
            // to that curve's start point.
            ICurve up_curve = curveloops[1].CreateOffset(high, curveloops[1].GetEndPoint(0) - wall.GetEndPoint(0));
            ICurve down_curve = curveloops[0].CreateOffset(high, curveloops[0].GetEndPoint(0) - wall.GetEndPoint(0));

            // The inner loop is built from the offset of curve 0 and the outer loop from the
            // offset of curve 1, both with the same depth and high.
            ICurveLoop inloop = GetCurveLoopsByFace(depth, high, down_curve.GetEndPoint(0), down_curve.GetEndPoint(1));
            ICurveLoop outloop = GetCurveLoopsByFace(depth, high, up_curve.GetEndPoint(0), up_curve.GetEndPoint(1));

            // The list is always returned in the order inner loop, then outer loop.
            return new List<ICurveLoop>() { inloop, outloop };
        }
    }

    /// <summary>
    /// 构造柱常用方法
    /// </summary>
    public static class GouZaoZhuHelper
    {
        /// <summary>
        /// 获取等分值
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static int GetDivideNumber(double length, double side)
        {
            // With length 10 and side 2, 1.5·8 = 12 > 2 gives ceil(1.5 + 5) = 7. With length 0.8
            // and side 2, 1.8 ≤ 2 and 1.6 < 2 give 2. With length 2 and side 2, the result is 1.
            if (1.5 * Math.Abs(length - side) > side)
            {
                return (int)Math.Ceiling(1.5 + length / side);
            }
            else if (2.0 * length < side)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 得到被碰撞的线
        /// </summary>
        /// <param name="model_instance"></param>
        /// <returns></returns>
        public static IList<ICurve> GetTouchedCurves(ModelInstance model_instance)
        {
            // The walls that intersect the instance's solid in its own view are found, and their
            // curves in result.Item decide where the section touches.
            var service = ContextDevent.Current.Kctx.ToolsKit().StirrupComponentLocationService();
            var result = service.GetIntersectWalls(model_instance.GetSolid(), model_instance.GetView());
            return GetCurveLoop(model_instance, result.Item);
        }

        /// <summary>
        /// 得到未被碰撞的线
        /// </summary>
        /// <param name="model_instance"></param>
        /// <returns></returns>
        public static IList<ICurve> GetUntouchedCurves(ModelInstance model_instance)
        {
            var service = ContextDevent.Current.Kctx.ToolsKit().StirrupComponentLocationService();
            var result = service.GetIntersectWalls(model_instance.GetSolid(), model_instance.GetView());
            // This runs the same wall query as GetTouchedCurves, but asks GetCurveLoop for the
            // part away from the walls.
            return GetCurveLoop(model_instance, result.Item, false);
        }

        /// <summary>
        /// 通过构件属性获取线
        /// </summary>
        /// <param name="model_instance"></param>
        /// <param name="curver"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static IList<ICurve> GetCurveLoop(ModelInstance model_instance, IList<ICurve> curver, bool b = true)
        {
            object widthValue;
            object heightValue;
            // The section's width and depth are read from the type's width and depth parameters.
            model_instance.GetInstanceTypeData().GetParameterValue(BuiltInParameter.WIDTH, out widthValue);
            model_instance.GetInstanceTypeData().GetParameterValue(BuiltInParameter.SYMBOL_DEPTH_PARAM, out heightValue);
            // Both parameter values are unboxed as double, so a missing or non-double value throws
            // here before any geometry is built.
            var meter_width = ValueConvert.GetImperialToMetric((double)widthValue);
            var meter_height = ValueConvert.GetImperialToMetric((double)heightValue);
            var service = ContextDevent.Current.Kctx.ToolsKit().StirrupComponentLocationService();
            // Each wall curve becomes a cross solid offset by the converted width, and all of them
            // are unioned into one solid.
            ISolid solid = ContextDevent.Current.Kctx.ToolsKit().BoundaryThicknessService().UnionSolids(curver.Select(i => i.GetCrossSolidByOffset(meter_width)));
            if (b)
            {
                // For touched curves, the column solid is trimmed by the wall solid and cut at the
                // wall solid's mid-height: a Z range of 0 to 3 cuts at 1.5.
                return model_instance.GetSolid().Trim(solid).GetCutCurves((solid.BoundingBox.Max.Z - solid.BoundingBox.Min.Z) / 2 + solid.BoundingBox.Min.Z);
            }
            else
            {
                // For untouched curves, the column is unioned with the wall solid, and that union
                // is trimmed by its intersection with the column before being cut at the same
                // height.
                ISolid s = service.Union(model_instance.GetSolid(), solid);
                return s.Trim(ContextDevent.Current.Kctx.ToolsKit().ContainmentService().GetInterSelectSolid(s, model_instance.GetSolid()) as ISolid).GetCutCurves((solid.BoundingBox.Max.Z - solid.BoundingBox.Min.Z) / 2 + solid.BoundingBox.Min.Z);
            }
        }

        /// <summary>
        /// 通过构件包围盒获取实体
        /// </summary>
        /// <param name="model_instance"></param>
        /// <param name="instance_box"></param>
        /// <returns></returns>
        private static ISolid GetSolidByFace(ModelInstance model_instance, BoundingBoxXYZ instance_box)
        {
            object widthValue;
            object heightValue;
            model_instance.GetInstanceTypeData().GetParameterValue(BuiltInParameter.WIDTH, out widthValue);
            model_instance.GetInstanceTypeData().GetParameterValue(BuiltInParameter.SYMBOL_DEPTH_PARAM, out heightValue);

            var meter_width = ValueConvert.GetImperialToMetric((double)widthValue);
            var meter_height = ValueConvert.GetImperialToMetric((double)heightValue);

            ILine line1 = ContextDevent.Current.Kctx.ToolsKit().GeometryCreateService().LineBoundCreate(new XYZ(instance_box.GetMinimumPoint().X, instance_box.GetMinimumPoint().Y - meter_height, instance_box.GetMinimumPoint().Z), new XYZ(instance_box.GetMaximumPoint().X, instance_box.GetMinimumPoint().Y - meter_height, instance_box.GetMaximumPoint().Z));
            ILine line2 = ContextDevent.Current.Kctx.ToolsKit().GeometryCreateService().LineBoundCreate(new XYZ(instance_box.GetMinimumPoint().X, instance_box.GetMaximumPoint().Y + meter_height, instance_box.GetMinimumPoint().Z), new XYZ(instance_box.GetMaximumPoint().X, instance_box.GetMaximumPoint().Y + meter_height, instance_box.GetMaximumPoint().Z));
            ILine line3 = ContextDevent.Current.Kctx.ToolsKit().GeometryCreateService().LineBoundCreate(new XYZ(instance_box.GetMinimumPoint().X - meter_width, instance_box.GetMinimumPoint().Y, instance_box.GetMinimumPoint().Z), new XYZ(instance_box.GetMinimumPoint().X - meter_width, instance_box.GetMaximumPoint().Y, instance_box.GetMaximumPoint().Z));
            ILine line4 = ContextDevent.Current.Kctx.ToolsKit().GeometryCreateService().LineBoundCreate(new XYZ(instance_box.GetMaximumPoint().X + meter_width, instance_box.GetMinimumPoint().Y, instance_box.GetMinimumPoint().Z), new XYZ(instance_box.GetMaximumPoint().X + meter_width, instance_box.GetMaximumPoint().Y, instance_box.GetMaximumPoint().Z));

            return ContextDevent.Current.Kctx.ToolsKit().GeometryCreateService().CreateDF(new[] { line1, line2, line3, line4 });
        }
    }
}
