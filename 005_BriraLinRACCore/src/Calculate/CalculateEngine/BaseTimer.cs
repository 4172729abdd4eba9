/*
 * Accumulates elapsed time over many calls. AddTime locks on the instance so that concurrent
 * additions are not lost, while GetTotalTime and ToString read the total without locking.
 */
using System;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public abstract partial class BaseTimer
    {
        protected TimeSpan TotalTime = TimeSpan.Zero;

        public void AddTime(TimeSpan time)
        {
            lock (this)
            {
                TotalTime = TotalTime.Add(time);
            }
        }

        public TimeSpan GetTotalTime()
        {
            return TotalTime;
        }

        public override string ToString()
        {
            return string.Format("TotalTime:{0} seconds.", TotalTime.TotalSeconds);
        }
    }
}
