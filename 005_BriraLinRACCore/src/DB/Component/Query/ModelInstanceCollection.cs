/*
 * Two List<ModelInstance> types, each filled at construction from a sequence of instances and
 * otherwise a plain list.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Component.Query
{
    /// <summary>Instances a query loaded.</summary>
    public class ModelInstanceCollection : List<ModelInstance>
    {
        /// <summary>
        /// Copies the instances in their order; a null sequence throws ArgumentNullException.
        /// </summary>
        public ModelInstanceCollection(IEnumerable<ModelInstance> instances)
            : base(instances)
        {
        }
    }

    /// <summary>Instances a query found.</summary>
    public class ModelInstanceList : List<ModelInstance>
    {
        /// <summary>
        /// Filled the same way as ModelInstanceCollection.
        /// </summary>
        public ModelInstanceList(IEnumerable<ModelInstance> instances)
            : base(instances)
        {
        }
    }
}
