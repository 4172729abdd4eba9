using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    /// <summary>
    /// The instances one pass of the calculation has worked on, by component type.
    /// </summary>
    public class CalculationTimerRecord
    {
        public CalculationTimerRecord()
        {
            ModelInstances = new Dictionary<ComponentType, IList<ModelInstance>>();
        }

        public IDictionary<ComponentType, IList<ModelInstance>> ModelInstances { get; private set; }
    }

    /// <summary>
    /// One pass of the calculation: its records, the last of which takes the instances calculated.
    /// </summary>
    public class CalculationTimerPass : IEnumerable<CalculationTimerRecord>
    {
        private readonly IList<CalculationTimerRecord> _records = new List<CalculationTimerRecord>();

        public CalculationTimerPass(CalculationTimerRecord firstRecord)
        {
            _records.Add(firstRecord ?? new CalculationTimerRecord());
        }

        /// <summary>
        /// The instance recorded last, or null.
        /// </summary>
        public ModelInstance LastModelInstance { get; private set; }

        /// <summary>
        /// Records the instance in the last record, once.
        /// </summary>
        public void Add(ModelInstance modelInstance)
        {
            lock (_records)
            {
                LastModelInstance = modelInstance;
                var instances = _records.Last().ModelInstances;
                IList<ModelInstance> list;
                if (!instances.TryGetValue(modelInstance.ComponentType, out list))
                {
                    instances[modelInstance.ComponentType] = list = new List<ModelInstance>();
                }
                if (!list.Any(m => m.Id == modelInstance.Id))
                {
                    list.Add(modelInstance);
                }
            }
        }

        public IEnumerator<CalculationTimerRecord> GetEnumerator()
        {
            return _records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
