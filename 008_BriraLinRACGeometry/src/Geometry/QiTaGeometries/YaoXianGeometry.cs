using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>
    /// 腰线几何类
    /// </summary>
    public class YaoXianGeometry : LineComponentGeometry, IYaoXianGeometry
    {
        /// <summary>
        /// 获取依附墙构件Instance
        /// </summary>
        public ModelInstance YiFuQiang { get { return yiFuQiang ?? (yiFuQiang = YiFuQiangIns()); } }
        /// <summary>
        /// Caches the found wall; a null result is not kept, so the search runs again on the next
        /// read.
        /// </summary>
        private ModelInstance yiFuQiang;

        /// <summary>
        /// 腰线依附的墙体(暂定最近的墙体为依附的构件)
        /// </summary>
        /// <returns></returns>
        private ModelInstance YiFuQiangIns()
        {
            var l = this.CenterLine;
            var p = l.Evaluate(0.5, true);
            // The probe point sits 304.8 model units above the centre of the centre line,
            // measured along Z; the nearest wall is sought in plan.
            var pp = new XYZ(p.X, p.Y, p.Z + 304.8);
            //获得线离中心点最近的元素
            var wall = FindNearElement(pp);

            // IsVoid is set on every search, so it reflects the latest attempt: true exactly when
            // no wall was found.
            this.IsVoid = wall == null;
            return wall;
        }

        /// <summary>
        /// True when the last search found no wall.
        /// </summary>
        private bool IsVoid { get; set; }

        /// <summary>
        /// The wall whose location line lies nearest the point in plan; null when the model has no wall.
        /// </summary>
        private ModelInstance FindNearElement(XYZ point)
        {
            var manager = ModelComponentManager;
            var walls = manager == null ? new List<ModelInstance>() : manager.GetComponentInstances(ComponentType.Qiang).Where(w => w.Instance is IWall && ((IWall)w.Instance).Location is ILocationCurve);
            return walls.OrderBy(w =>
            {
                var curve = ((ILocationCurve)((IWall)w.Instance).Location).Curve;
                return curve.Distance(new XYZ(point.X, point.Y, curve.GetEndPoint(0).Z));
            }).FirstOrDefault();
        }

        /// <summary>
        /// 二次寻找元素(1)
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool FindWall(ModelInstance c)
        {
            return c.Instance is IWall && ((IWall)c.Instance).WallType.Kind == WallKind.Curtain;
        }

        /// <summary>
        /// 二次寻找元素(2)
        /// </summary>
        /// <param name="c"></param>
        /// <param name="projectCurve"></param>
        /// <param name="plane"></param>
        /// <returns></returns>
        private double FindWall(ModelInstance c, ICurve projectCurve, IPlane plane)
        {
            var wall = c.Instance as IWall;
            // The band's first edge is projected onto the plane and then onto the wall's location
            // line, giving the point to measure.
            var p = ((ILocationCurve)wall.Location).Curve.Project(CenterLine.GetEndPoint(0).ProjectToPlane(plane)).XYZPoint;
            // This is a squared distance, so compare it only with other squared distances.
            return Math.Pow(projectCurve.Distance(p), 2);
        }
    }
}
