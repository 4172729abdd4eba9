using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The instance's quantities kept by group (quantity to the instance it is kept for); none
        /// are kept by group here, so readers take the instance's own result.
        /// </summary>
        public IDictionary<double, ModelInstance> MGroup
        {
            get { return new Dictionary<double, ModelInstance>(); }
        }
    }
}
