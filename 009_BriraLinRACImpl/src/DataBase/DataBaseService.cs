using BriraLin.RAC.Core.DB.ModelMapping;

namespace BriraLin.RAC.Impl.DataBase
{
    /// <summary>
    /// The mapping data a model starts with. A model made afresh gets new mapping data, which its
    /// managers then take up; any other model gets its own new mapping data, which the project
    /// service fills from the project file (or the software's default mapping) when the project opens.
    /// </summary>
    internal class DataBaseService
    {
        public static readonly DataBaseService Instance = new DataBaseService();

        private ModelMappingData _modelMappingData;

        private DataBaseService()
        {
        }

        /// <summary>
        /// New, empty mapping data, kept for the model being made afresh.
        /// </summary>
        public ModelMappingData CreateAndSetModelMappingData()
        {
            lock (this)
            {
                _modelMappingData = new ModelMappingData();
                return _modelMappingData;
            }
        }

        /// <summary>
        /// The mapping data kept for the model being made afresh, handed out once; else new, empty
        /// mapping data, so no two models share theirs.
        /// </summary>
        public ModelMappingData GetModelMappingData()
        {
            lock (this)
            {
                var modelMappingData = _modelMappingData ?? new ModelMappingData();
                _modelMappingData = null;
                return modelMappingData;
            }
        }
    }
}
