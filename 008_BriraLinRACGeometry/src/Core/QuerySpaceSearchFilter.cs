/*
 * Holds a query box as six bounds plus a set of component ids to skip. Callers test boxes with
 * PassGeometryBox and ids with IsExcluded, separately.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Geometry.Core
{
    /// <summary>
    /// 空间查询筛选器：一个轴向包围盒，和要排除的构件Id。
    /// </summary>
    public class QuerySpaceSearchFilter
    {
        private readonly ISet<Guid> m_excludedIds = new HashSet<Guid>();

        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MinZ { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
        public double MaxZ { get; set; }

        /// <summary>
        /// 排除该构件。
        /// </summary>
        public void ExcludeID(Guid id)
        {
            // Adding the same id twice is harmless because the set ignores duplicates.
            m_excludedIds.Add(id);
        }

        public bool IsExcluded(Guid id)
        {
            return m_excludedIds.Contains(id);
        }

        /// <summary>
        /// 给定的包围盒是否与筛选盒相交（接触也算）。
        /// </summary>
        public bool PassGeometryBox(double maxX, double maxY, double maxZ, double minX, double minY, double minZ)
        {
            // Touching counts as overlap: a candidate minX of 5 against a filter MaxX of 5 passes.
            // The arguments take the max values before the min values.
            return minX <= MaxX && maxX >= MinX
                   && minY <= MaxY && maxY >= MinY
                   && minZ <= MaxZ && maxZ >= MinZ;
        }
    }
}
