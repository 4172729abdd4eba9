using System;
using System.Diagnostics;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public abstract partial class BaseTimer
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// What is timed.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The time accumulated so far.
        /// </summary>
        public TimeSpan Elapsed
        {
            get { return TotalTime; }
        }

        /// <summary>
        /// Starts measuring; Stop adds the measured time.
        /// </summary>
        public void Start()
        {
            _stopwatch.Restart();
        }

        /// <summary>
        /// Stops measuring and adds the time since Start.
        /// </summary>
        public void Stop()
        {
            _stopwatch.Stop();
            AddTime(_stopwatch.Elapsed);
        }
    }
}
