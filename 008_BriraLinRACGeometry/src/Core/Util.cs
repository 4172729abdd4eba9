/*
 * Helpers for building analysis solids. Session captures the creation application when it is built
 * and hands it out until Dispose clears it; after that, CreationApplication throws. MoveLine needs
 * a live session, while CreateWallSolid builds a prism directly and falls back to GetFirstSolid
 * when it cannot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core
{
    /// <summary>
    /// 一个文档上的几何创建会话：取得创建几何的服务；释放后不能再用。
    /// </summary>
    internal sealed class Session : IDisposable
    {
        private ICreationApplication m_creationApplication;

        internal Session(IDocument document)
        {
            Document = document;
            // Captured once, so the session keeps using the service it saw at construction.
            m_creationApplication = GeometryServices.CreationApplication;
        }

        internal IDocument Document { get; private set; }

        internal ICreationApplication CreationApplication
        {
            get
            {
                if (m_creationApplication == null)
                {
                    throw new ObjectDisposedException("Session");
                }
                return m_creationApplication;
            }
        }

        public void Dispose()
        {
            // Only the reference is dropped. Document stays readable, and a second Dispose is
            // harmless.
            m_creationApplication = null;
        }
    }

    /// <summary>
    /// 构件几何分析的图元工具：图元的第一个实体、曲线平移、墙体实体。
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// 图元几何中第一个体积不为零的实体；没有时为null。
        /// </summary>
        internal static ISolid GetFirstSolid(IElement element)
        {
            return GeometryUtils.GetSolids(element).FirstOrDefault();
        }

        /// <summary>
        /// 曲线竖直平移 offset 后的副本。
        /// </summary>
        internal static ICurve MoveLine(Session session, ICurve curve, double offset)
        {
            return curve.CreateTransformed(session.CreationApplication.NewTransformTranslation(new XYZ(0.0, 0.0, offset)));
        }

        /// <summary>
        /// 直墙的实体：定位线两侧各半个墙厚，外侧（墙的朝向一侧）再加 outerExtension、内侧加 innerExtension，
        /// 从墙底标高 + start 到墙底标高 + end。定位线不是直线时为墙的模型实体。
        /// </summary>
        internal static ISolid CreateWallSolid(IWall wall, double start, double end, double innerExtension, double outerExtension)
        {
            var locationCurve = wall.Location as ILocationCurve;
            var line = locationCurve == null ? null : locationCurve.Curve as ILine;
            // A non-line location, or an empty or inverted range such as start 3 and end 3, gives
            // the element's own solid instead of a prism.
            if (line == null || end <= start)
            {
                return GetFirstSolid(wall);
            }
            var p0 = line.GetEndPoint(0);
            var p1 = line.GetEndPoint(1);
            var level = wall.LevelId == null || wall.Document == null ? null : wall.Document.GetElement(wall.LevelId) as ILevel;
            // Heights are measured from the level's elevation when a level is found, otherwise
            // from the height of the line's first end point.
            var baseZ = (level == null ? p0.Z : level.Elevation) + start;
            // Flattening and normalising keep the thickness offsets horizontal and scaled by
            // distance only.
            var orientation = new XYZ(wall.Orientation.X, wall.Orientation.Y, 0.0).Normalize();
            var half = wall.Width / 2.0;
            var outer = orientation * (half + outerExtension);
            var inner = orientation * -(half + innerExtension);
            var a = new XYZ(p0.X, p0.Y, baseZ);
            var b = new XYZ(p1.X, p1.Y, baseZ);
            // Example: width 0.6, outerExtension 0.1 and innerExtension 0 give 0.4 toward the
            // orientation and 0.3 away from it, so the profile is 0.7 wide.
            var profile = new List<XYZ> { a + inner, b + inner, b + outer, a + outer };
            return SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { profile }, XYZ.BasisZ, end - start);
        }
    }
}
