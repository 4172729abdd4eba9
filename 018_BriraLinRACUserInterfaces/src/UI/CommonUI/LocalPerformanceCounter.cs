using System.Diagnostics;

namespace BriraLin.RAC.UserInterfaces.UI.CommonUI
{
    /// <summary>Notes how long the steps of a task took (in the debug output).</summary>
    public class LocalPerformanceCounter
    {
        private readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>Notes the time since the counter started (or last counted) under the label.</summary>
        public void CountTimeSpan(string label)
        {
            Debug.WriteLine(label + ": " + watch.ElapsedMilliseconds + " ms");
            watch.Restart();
        }
    }
}
