using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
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
