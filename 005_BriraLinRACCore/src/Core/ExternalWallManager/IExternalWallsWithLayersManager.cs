/*
 * Exposes, through a getter only, external wall data as a dictionary from each Layer to its
 * WallExtraDataOneLayer.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.ExteriorWallDatas;

namespace BriraLin.RAC.Core.Core.ExternalWallManager
{
    public interface IExternalWallsWithLayersManager
    {
        IDictionary<Layer, WallExtraDataOneLayer> ExternalWallInfo { get; }
    }
}
