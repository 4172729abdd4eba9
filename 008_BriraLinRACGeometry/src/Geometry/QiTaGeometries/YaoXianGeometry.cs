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
            var l = this.Shape.EdgeLines[0];
            var p = l.GetCenterPoint();
            // The probe point sits 304.8 model units above the centre of the first edge line,
            // measured along Z.
            var pp = new XYZ(p.X, p.Y, p.Z + 304.8);
            //获得线离中心点最近的元素
            var wall = FindNearElement(l, pp, false, false);

            // IsVoid is set on every search, so it reflects the latest attempt: true exactly when
            // no wall was found.
            this.IsVoid = wall == null;
            return wall;
        }

        /// <summary>
        /// 二次寻找元素(1)
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool FindWall(ModelInstance c)
        {
            var b = c.IsCurtainWall(BriraLin.RAC.Core.DB.Component.Instances.ModelInstance.CurtainWalType.Wall);
            return b;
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
            var wall = c.Element as Wall;
            // The band's first edge is projected onto the plane and then onto the wall's location
            // line, giving the point to measure.
            var p = Shape.ProjectTo(plane).EdgeLines[0].Project(wall.Location).XYZPoint;
            // This is a squared distance, so compare it only with other squared distances.
            double d = projectCurve.SquareDistanceTo(p);
            return d;
        }
    }
}
