using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    /// <summary>
    /// What the wall calculators share: the wall's length and average height from its geometry (mm),
    /// whether it is an arc wall, whether it is an exterior wall (found by the exterior-wall search of
    /// its level), and the project rules on wire-mesh faces.
    /// </summary>
    public abstract class QiangCommonCalculator : BaseCalculator
    {
        /// <summary>
        /// 墙长：中心线长度（mm）；没有几何或中心线时为 0。
        /// </summary>
        protected double CalJc(ModelInstance instance)
        {
            var geo = GeometryManager.GetGeometry(instance) as IQiangGeometry;
            if (geo == null || geo.CenterLine == null)
            {
                return 0.0;
            }
            return FeetUtils.ToMm(geo.CenterLine.Length, 10);
        }

        /// <summary>
        /// 墙的平均高度：一侧侧面面积除以墙长（mm）；墙长为 0 时为 0。
        /// </summary>
        protected double CalGd(ModelInstance instance)
        {
            var geo = GeometryManager.GetGeometry(instance) as IQiangGeometry;
            if (geo == null || geo.CenterLine == null || geo.LeftSideFaces == null || geo.CenterLine.Length <= 0.0)
            {
                return 0.0;
            }
            return FeetUtils.ToMm(geo.LeftSideFaces.Sum(f => f.Area) / geo.CenterLine.Length, 10);
        }

        /// <summary>
        /// 圆弧墙：中心线是圆弧。
        /// </summary>
        protected bool IsYx(ModelInstance instance)
        {
            var geo = GeometryManager.GetGeometry(instance) as IQiangGeometry;
            return geo != null && geo.CenterLine is IArc;
        }

        /// <summary>
        /// 外墙：外墙搜索在某一楼层找到的墙。
        /// </summary>
        protected bool IsWaiQiang(ModelInstance instance)
        {
            var walls = RevitModel == null ? null : RevitModel.ExternalWallsWithLayersManager;
            return instance != null && walls != null && walls.ExternalWallInfo.Values.Any(
                layer => layer.WallData.Any(w => w.WallInstance != null && w.WallInstance.Id == instance.Id));
        }

        /// <summary>
        /// 内墙：不是外墙的墙。
        /// </summary>
        protected bool IsNeiQiang(ModelInstance instance)
        {
            return instance != null && !IsWaiQiang(instance);
        }

        /// <summary>
        /// 工程规则中墙要计算挂丝网。
        /// </summary>
        protected bool IsCalculateGsw()
        {
            return CalParameterRule(ComponentType.Qiang, CalculatorKeys.Gsw, true);
        }

        /// <summary>
        /// 工程规则中外墙满铺挂丝网。
        /// </summary>
        protected bool IsWaiQiangManPuGsw()
        {
            return CalParameterRule(ComponentType.Qiang, CalculatorKeys.WaiQiangManPuGsw, true);
        }
    }
}
