/*
 * Holds a group of model instances that are tile candidates located in one place, alongside the
 * component type recorded for them. The list exists from construction, and any caller can replace
 * both the type and the list.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.BanGeometries;

namespace BriraLin.RAC.Geometry.ModelSynchronizer.ModelDifferenceAnalyzers
{
    /// <summary>
    /// Хранит кандидатов в плитки в одном месте
    /// </summary>
    internal class BaseTileCandidate
    {
        #region Private Fields

        private ComponentType _componentType;
        private IList<ModelInstance> _tileInstances;

        #endregion Private Fields

        #region Public Constructors

        public BaseTileCandidate()
        {
            // An empty list is created here, so instances can be added straight away; the public
            // setter may later swap it for another list or for null.
            TileInstances = new List<ModelInstance>();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Тип компоненты кандидатов
        /// </summary>
        public ComponentType ComponentType
        {
            get
            {
                return _componentType;
            }
            set
            {
                _componentType = value;
            }
        }

        /// <summary>
        /// Кандидаты в плитки ("в одном месте")
        /// </summary>
        public IList<ModelInstance> TileInstances
        {
            get
            {
                return _tileInstances;
            }
            set
            {
                _tileInstances = value;
            }
        }
        #endregion Public Properties
    }
}
