/*
 * Tracks the passes of a calculation and a cache of Timers objects keyed by md5 text.
 * InitialTimers resets both the first pass and the current pass to one new empty pass. NextTimer
 * starts a fresh current pass seeded with each distinct model instance recorded in the current
 * pass, grouped by component type. GetTimersByMd5 holds a lock on the cache while it reads or adds
 * an entry.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.CalculateEngine.CalculationTimerManager
{
    /// <summary>
    /// The passes of the running calculation and the timers kept per calculation key.
    /// </summary>
    public partial class CalculationTimerManager
    {
        private readonly IDictionary<string, Timers> _timersByMd5 = new Dictionary<string, Timers>();
        private CalculationTimerPass _firstTimer = new CalculationTimerPass(null);
        /// <summary>
        /// Null until InitialTimers or NextTimer sets it, so CurrentTimer falls back to
        /// _firstTimer.
        /// </summary>
        private CalculationTimerPass _currentTimer;

        public CalculationTimerPass FirstTimer
        {
            get { return _firstTimer; }
        }

        public CalculationTimerPass CurrentTimer
        {
            get { return _currentTimer ?? _firstTimer; }
        }

        public string CurrentMd5 { get; set; }

        public void InitialTimers()
        {
            _firstTimer = new CalculationTimerPass(null);
            _currentTimer = _firstTimer;
        }

        public void NextTimer()
        {
            var carried = new CalculationTimerRecord();
            // Flattens every record's per-type lists into one list, so the new pass starts from
            // all instances the current pass holds.
            foreach (var modelInstance in CurrentTimer.SelectMany(r => r.ModelInstances.Values).SelectMany(l => l).ToList())
            {
                IList<ModelInstance> list;
                if (!carried.ModelInstances.TryGetValue(modelInstance.ComponentType, out list))
                {
                    carried.ModelInstances[modelInstance.ComponentType] = list = new List<ModelInstance>();
                }
                // Duplicates are matched by Id within one component type and the first one seen is
                // kept. For example, if instance 7 appears in two records, it is carried over
                // once.
                if (!list.Any(m => m.Id == modelInstance.Id))
                {
                    list.Add(modelInstance);
                }
            }
            // _firstTimer is left alone, so FirstTimer still returns the pass made by
            // InitialTimers.
            _currentTimer = new CalculationTimerPass(carried);
        }

        public Timers GetTimersByMd5(string md5)
        {
            // A null md5 is neither cached nor locked on, because a Dictionary rejects null keys.
            if (md5 == null)
            {
                return null;
            }
            lock (_timersByMd5)
            {
                Timers timers;
                if (!_timersByMd5.TryGetValue(md5, out timers))
                {
                    // The first request for an md5 creates and stores its Timers, and later
                    // requests for the same text get that same object.
                    _timersByMd5[md5] = timers = new Timers(md5);
                }
                return timers;
            }
        }
    }
}
