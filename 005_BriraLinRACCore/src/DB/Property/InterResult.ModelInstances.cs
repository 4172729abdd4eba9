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
}
