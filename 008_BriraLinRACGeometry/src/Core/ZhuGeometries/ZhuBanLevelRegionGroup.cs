using BriraLin.RAC.Core.DB.Component.Instances;
using System;
using System.Collections.Generic;
using System.Linq;

namespace  BriraLin.RAC.Geometry.Core.ZhuGeometries
{
    /// <summary>
    /// 柱标高区域分组
    /// </summary>
    public class ZhuBanLevelRegionGroup
    {
        /// <summary>
        /// 所属的构件实例
        /// </summary>
        public ModelInstance BelongedBan { get; private set; }

        /// <summary>
        /// 关联的标高区域
        /// </summary>
        public IList<LevelRegion> LevelRegions { get; private set; }
        /// <summary>
        /// 构建新的标高区域分组
        /// </summary>
        /// <param name="regions"></param>
        public ZhuBanLevelRegionGroup(IEnumerable<LevelRegion> regions)
        {
            // An empty input is rejected, since First below would otherwise fail.
            if (!regions.Any()) throw new ApplicationException("必须指定标高区域");
            // Ordered by absolute Z, so the first entry is the region nearest zero.
            LevelRegions = regions.OrderBy(t =>Math.Abs(t.Z)).ToList();
            BelongedBan = regions.First().ZhuBan;
            // Every region must share the first region's ZhuBan ID, or construction throws.
            if (!regions.All(t => t.ZhuBan.ID == BelongedBan.ID)) throw new ApplicationException("加入的标高区域必须隶属于同一个标高区域");
        }

        /// <summary>
        /// 找到绝对值最大的Z值
        /// </summary>
        /// <returns></returns>
        public LevelRegion GetMaxLevelRegion()
        {
            // Sorts by absolute Z ascending and returns the region with the largest absolute Z.
            return LevelRegions.OrderBy(t => Math.Abs(t.Z)).Last();
        }

        /// <summary>
        /// 找到绝对值最小的Z值
        /// </summary>
        /// <returns></returns>
        public LevelRegion GetMinLevelRegion()
        {
            // Sorts by absolute Z ascending and returns the region with the smallest absolute Z.
            return LevelRegions.OrderBy(t => Math.Abs(t.Z)).First();
        }

        /// <summary>
        /// 找到中值的Z值
        /// </summary>
        /// <returns></returns>
        public LevelRegion GetAverageLevelRegion()
        {
            // Takes index Count / 2 in absolute-Z order; with 4 regions this is index 2, the upper
            // of the two middle ones.
            return LevelRegions.OrderBy(t => Math.Abs(t.Z)).ToList()[LevelRegions.Count / 2];
        }
    }
}
