/*
 * Keeps, per layer, the extra data for that layer's exterior walls in one dictionary that starts
 * empty and is filled by whoever holds the manager.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.ExteriorWallDatas;

namespace BriraLin.RAC.Impl.DataManager.ExternalWallManager
{
    /// <summary>
    /// The exterior walls found on each layer of a project.
    /// </summary>
    public class ExternalWallsWithLayersManager : IExternalWallsWithLayersManager
    {
        private readonly IDictionary<Layer, WallExtraDataOneLayer> _externalWallInfo = new Dictionary<Layer, WallExtraDataOneLayer>();

        public ExternalWallsWithLayersManager(IRevitModel revitModel)
        {
        }

        /// <summary>
        /// The same dictionary is returned on every read, so entries a caller adds stay in the
        /// manager.
        /// </summary>
        public IDictionary<Layer, WallExtraDataOneLayer> ExternalWallInfo
        {
            get { return _externalWallInfo; }
        }
    }
}
