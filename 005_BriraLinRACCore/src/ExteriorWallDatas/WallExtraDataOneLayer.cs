/*
 * Holds one layer's wall records. The list is created empty by the constructor and has a private
 * setter, so callers change only its contents. It also holds a string-keyed lookup, where adding a
 * duplicate key throws, and an execution flag.
 */
namespace BriraLin.RAC.Core.ExteriorWallDatas
{
    using System.Collections.Generic;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

    public class WallExtraDataOneLayer
    {
        public WallExtraDataOneLayer()
        {
            this.WallData = new List<WallExtraData>();
        }

        public bool HasExecuted { get; set; }

        public IList<WallExtraData> WallData { get; private set; }

        public Dictionary<string, WallExtraData> BoundaryLinesCompareExteriorWalls = new Dictionary<string, WallExtraData>();
    }
}
