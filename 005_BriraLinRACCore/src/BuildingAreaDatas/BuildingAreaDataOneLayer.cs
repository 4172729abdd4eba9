/*
 * Holds comparison data for one floor: whether it is a copy, the floor it came from, and a list of
 * pairs tying each component on this floor to its counterpart in the comparison source. It is
 * plain data with no logic.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Core.BuildingAreaDatas
{
    /// <summary>
    /// 一个楼层中的可比较的构件树
    /// </summary>
    public class BuildingAreaDataOneLayer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BuildingAreaDataOneLayer()
        {
            // The list starts empty rather than null, so callers can add pairs at once; the setter
            // can still replace it, even with null.
            compareInstances = new List<CopyAndSourceInstance>();
        }

        /// <summary>
        /// 是否是复制的层
        /// </summary>
        private bool isCopy;

        /// <summary>
        /// 是否是复制的层
        /// </summary>
        public bool IsCopy
        {
            get { return isCopy; }
            set { isCopy = value; }
        }

        /// <summary>
        /// 如果是复制的层，那么此属性附有来源层，如果由此层，那么此属性与它自身相同
        /// </summary>
        private Layer sourceLayer;

        /// <summary>
        /// 如果是复制的层，那么此属性附有来源层，如果由此层，那么此属性与它自身相同
        /// </summary>
        public Layer SourceLayer
        {
            // Nothing here links this value to IsCopy; the caller sets the two separately.
            get { return sourceLayer; }
            set { sourceLayer = value; }
        }

        /// <summary>
        /// 此属性是比较源中的构件，如果是本层，那么一定与本层已经计算处的构件，
        /// 如果是复制的层，那么关系同本层下方属性CurrentInstances的属性。
        /// </summary>
        private IList<CopyAndSourceInstance> compareInstances;

        /// <summary>
        /// 此属性是比较源中的构件，如果是本层，那么一定与本层已经计算处的构件树构件相同，
        /// 如果是复制的层，那么关系同本层下方属性CurrentInstances的属性。
        /// </summary>
        public IList<CopyAndSourceInstance> CompareInstances
        {
            get { return compareInstances; }
            set { compareInstances = value; }
        }
    }
}
