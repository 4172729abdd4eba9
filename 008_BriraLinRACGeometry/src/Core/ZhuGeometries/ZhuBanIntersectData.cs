/*
 * Keeps only the level regions with non-negative Z, sorted by Z, and groups them by each region's
 * ZhuBan.BelongedComponentID into ZhuBanLevelRegionGroup objects. With joinZ, each group also
 * gains regions of other ZhuBan whose boxes overlap a box around the group's first region, widened
 * by 0.1 on each side.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using System.Collections.Generic;
using System.Linq;

namespace  BriraLin.RAC.Geometry.Core.ZhuGeometries
{
    public class ZhuBanIntersectData
    {
        /// <summary>
        /// 楼板标高区域
        /// </summary>
        public IList<LevelRegion> LevelRegions { get; private set; }

        /// <summary>
        /// 初始化新的梁板优化数据对象
        /// </summary>
        /// <param name="intersect"></param>
        public ZhuBanIntersectData(IEnumerable<LevelRegion> intersect)
        {
            
            // Regions below zero are dropped here, so every group built later sees only Z >= 0.
            LevelRegions = intersect.Where(t=>t.Z>=0).OrderBy(t =>t.Z).ToList();
        }

        /// <summary>
        /// 按照柱Id分配这个区域
        /// </summary>
        /// <returns></returns>
        public IList<ZhuBanLevelRegionGroup> GetLevelRegionGroup(bool joinZ)
        {
            IList<ZhuBanLevelRegionGroup> rt = new List<ZhuBanLevelRegionGroup>();
            rt = GetLevelRegionGroup(LevelRegions);
            //针对相同id值但是没有追加的要追加周围64个区域
            if (joinZ)
            {
                foreach (var t in rt)
                {
                    // The group sorts by absolute Z, and all Z are non-negative, so this is the
                    // region with the lowest Z.
                    var region = t.LevelRegions.First();
                    // 筛选器
                    QuerySpaceSearchFilter filter = new QuerySpaceSearchFilter();
                    filter.ExcludeID(region.ZhuBan.ID);
                    
                    // Each bound is widened by 0.1, e.g. MaxX 5.0 becomes 5.1 and MinX 2.0 becomes
                    // 1.9.
                    filter.MaxX = region.MaxX + 0.1;
                    filter.MaxY = region.MaxY + 0.1;
                    filter.MaxZ = region.MaxZ + 0.1;

                    filter.MinZ = region.MinZ - 0.1;
                    filter.MinX = region.MinX - 0.1;
                    filter.MinY = region.MinY - 0.1;

                    var addLevelRegion = LevelRegions.Where(l => l.ZhuBan.ID != region.ZhuBan.ID).Where(l =>
                        filter.PassGeometryBox(l.MaxX, l.MaxY, l.MaxZ,l.MinX,l.MinY,l.MinZ)).ToList();

                    System.Diagnostics.Debug.WriteLine("梁板优化过程中发现周围有" + addLevelRegion.Count + "个预备索引追加64区域，去掉自身柱子的间隔范围索引：" + addLevelRegion.Select(l => l.ZhuBan.ID).ToList().LinkToString(","));


                    if (addLevelRegion.Any())
                    {
                        // Except drops regions already in the group, so a region is not added
                        // twice.
                        var newAdds = addLevelRegion.Except(t.LevelRegions).ToList();
                        foreach (var add in newAdds) t.LevelRegions.Add(add);
                    }
                }
            }
            return rt;
        }

        private IList<ZhuBanLevelRegionGroup> GetLevelRegionGroup(IList<LevelRegion> regions)
        {
            // Grouping uses BelongedComponentID rather than ZhuBan.ID.
            return regions.GroupBy(t => t.ZhuBan.BelongedComponentID).Select(t => new ZhuBanLevelRegionGroup(t)).ToList();
        }
    }
}
