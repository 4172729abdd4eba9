/*
 * Pairs a model, fixed when the object is built, with a list of that model's instances that
 * callers assign and may replace later.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Geometry.ModelSynchronizer.ModelDifferenceAnalyzers
{
    /// <summary>
    /// Структура для работы с тайлами в разрезе модели
    /// </summary>
    internal class BaseTileStructure
    {
        private IRevitModelBase _revitModel;
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns a list.
        /// </summary>
        private IList<ModelInstance> _modelInstances;

        /// <summary>
        /// Создает BaseTileStructure
        /// </summary>
        /// <param name="revitModel"></param>
        public BaseTileStructure(IRevitModelBase revitModel)
        {
            // The setter is private, so this is the only place the model is assigned, and it
            // cannot be changed afterwards.
            RevitModel = revitModel;
        }

        /// <summary>
        /// ModelInstance модели
        /// </summary>
        public IList<ModelInstance> ModelInstances
        {
            get
            {
                return _modelInstances;
            }
            set
            {
                _modelInstances = value;
            }
        }

        /// <summary>
        /// Модель
        /// </summary>
        public IRevitModelBase RevitModel
        {
            get
            {
                return _revitModel;
            }
            private set
            {
                _revitModel = value;
            }
        }
    }
}
