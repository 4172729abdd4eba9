/*
 * Builds the column's geometry from its original solid. Faces are split into top, bottom and side
 * groups, and the first bottom face serves as the section. The components meeting the column come
 * from the current model's intersect-component manager. Meeting walls become wall intersections,
 * which are cached on the first request. Meeting slabs, together with the column itself, give
 * level ranges taken from their element bounding boxes.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries
{
    /// <summary>
    /// 柱的几何对象：原始实体（图元几何的并集）的顶面（法线竖直向上）、底面（竖直向下）和其余的侧面，
    /// 截面为底面；与柱相交的墙的相交关系，柱与相交楼板的标高区域。
    /// </summary>
    public partial class ZhuGeometry : PointComponentGeometry, IZhuGeometry
    {
        /// <summary>
        /// This is null until GetZhuQiangIntersections first runs; after that the same list is
        /// returned on every call.
        /// </summary>
        private IList<IZhuQiangIntersection> m_zhuQiangIntersections;

        /// <summary>
        /// 柱的截面：第一个底面；没有底面时为null。
        /// </summary>
        public override IFace GetSection()
        {
            return BottomFaces == null ? null : BottomFaces.FirstOrDefault();
        }

        /// <summary>
        /// 与柱相交的每一面墙（有几何的）的相交关系；与其他柱相交的柱在墙中成槽（CaoZhuQiangIntersection）。
        /// </summary>
        public IList<IZhuQiangIntersection> GetZhuQiangIntersections()
        {
            if (m_zhuQiangIntersections == null)
            {
                var geometryManager = MefContainer.Container.GetExportedValue<IGeometryManager>();
                // The intersection kind depends on whether any other column meets this one, and
                // that answer applies to every wall. If one does, each wall gets a groove
                // intersection; otherwise each gets a plain one.
                m_zhuQiangIntersections = GetIntersectComponents(ComponentType.Qiang)
                    .Select(qiang => geometryManager.GetGeometry(qiang) as IQiangGeometry)
                    .Where(geometry => geometry != null)
                    .Select(geometry => Commons.Count > 0 ? new BriraLin.RAC.Geometry.QiangGeometries.CaoZhuQiangIntersection(this, geometry) : (IZhuQiangIntersection)new ZhuQiangIntersection(this, geometry))
                    .ToList();
            }
            return m_zhuQiangIntersections;
        }

        /// <summary>
        /// 柱自身与相交楼板的标高区域（各自图元包围盒的底、顶标高）。
        /// </summary>
        public ZhuBanIntersectData GetZhuBanIntersectData()
        {
            var regions = new List<LevelRegion>();
            // The column's own instance comes first, so its range leads the list ahead of those of
            // the meeting slabs.
            foreach (var instance in new[] { CurrentModelInstance }.Concat(GetIntersectComponents(ComponentType.Ban)))
            {
                // Instances without an element or without a bounding box are skipped and give no
                // range.
                var box = instance == null || instance.Instance == null ? null : instance.Instance.get_BoundingBox(null);
                if (box != null)
                {
                    // Levels are the box's Z extent. A column boxed from 0 to 10 and a slab from
                    // 9.5 to 10 give the regions 0–10 and 9.5–10.
                    regions.Add(new LevelRegion(instance) { BottomLevel = box.Min.Z, TopLevel = box.Max.Z });
                }
            }
            return new ZhuBanIntersectData(regions);
        }

        protected override PointComponentFaces AnalysisFaces()
        {
            var solid = GetOriginalSolid();
            if (solid == null)
            {
                return null;
            }
            var faces = solid.Faces.Cast<IFace>().ToList();
            var top = faces.Where(f => HasHorizontalNormal(f, true)).ToList();
            var bottom = faces.Where(f => HasHorizontalNormal(f, false)).ToList();
            // Side faces are whatever remains after both the top and bottom lists are removed.
            return new PointComponentFaces(top, bottom, faces.Except(top).Except(bottom).ToList());
        }

        private IList<ModelInstance> GetIntersectComponents(ComponentType componentType)
        {
            // Each lookup step tolerates absence: a missing model manager, model, intersect
            // manager or instance, or a null result, yields an empty list.
            var revitModelManager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = revitModelManager == null ? null : revitModelManager.CurrentModel;
            var manager = model == null ? null : model.IntersectComponentManager;
            return manager == null || CurrentModelInstance == null
                ? new List<ModelInstance>()
                : manager.GetIntersectComponents(CurrentModelInstance, componentType) ?? new List<ModelInstance>();
        }
    }
}
