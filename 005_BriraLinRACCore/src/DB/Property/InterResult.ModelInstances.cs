using System.Linq;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        private List<BooleanOperationsType> _booleanOperations = new List<BooleanOperationsType>();

        /// <summary>
        /// How the counted component's solid meets its host's (an opening's is taken from it: Difference).
        /// </summary>
        public List<BooleanOperationsType> BooleanOperations
        {
            get { return _booleanOperations; }
            set { _booleanOperations = value; }
        }

        private readonly Dictionary<DbIdxEnum, object> _geometryMap = new Dictionary<DbIdxEnum, object>();

        /// <summary>
        /// The geometries the calculator built, by their place (profile, part solids).
        /// </summary>
        public Dictionary<DbIdxEnum, object> GeometryMap
        {
            get { return _geometryMap; }
        }

        public void AddGeometryToMap(DbIdxEnum index, object geometry)
        {
            _geometryMap[index] = geometry;
        }

        /// <summary>
        /// Records that the counted instance carries the part solid of that place (in its GeometryResult1, 2).
        /// </summary>
        public void AddGeometryToMap(DbIdxEnum withModelInstanceIndex)
        {
            foreach (var instance in ComponentInstances.OfType<ModelInstance>())
            {
                _geometryMap[withModelInstanceIndex] = instance;
            }
        }

        /// <summary>
        /// Counts the instance in the result, carrying the part solid of that place.
        /// </summary>
        public void AddModelInstance(ModelInstance instance, DbIdxEnum index)
        {
            AddModelInstance(instance);
            _geometryMap[index] = instance;
        }

        /// <summary>
        /// Counts the instance in the result (once).
        /// </summary>
        public void AddModelInstance(ModelInstance instance)
        {
            if (!ComponentInstances.Contains(instance))
            {
                ComponentInstances.Add(instance);
            }
        }
    }

    /// <summary>
    /// The place of a geometry in a result: the profile, the main solid, the part solids.
    /// </summary>
    public enum DbIdxEnum
    {
        GEOMETRY_PROFILE,
        GEOMETRY,
        GEOMETRY_IDX1,
        GEOMETRY_IDX2
    }
}
