using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public interface ICalculationTimerManager
    {
        void InitialRevitModel(IRevitModel revitModel);

        void AddTimer(BaseTimer calculationTimer);

        /// <summary>
        /// Writes the collected timers to the logger; Clear empties them.
        /// </summary>
        void SavetToLogger();

        void Clear();

        /// <summary>
        /// The first pass of the running calculation.
        /// </summary>
        CalculationTimerPass FirstTimer { get; }

        /// <summary>
        /// The pass running now; the first until NextTimer starts another.
        /// </summary>
        CalculationTimerPass CurrentTimer { get; }

        /// <summary>
        /// Starts a calculation: its first pass becomes the current one.
        /// </summary>
        void InitialTimers();

        /// <summary>
        /// Starts the next pass; its first record holds the instances of the pass before.
        /// </summary>
        void NextTimer();

        /// <summary>
        /// The key of the calculation being timed; null while none is.
        /// </summary>
        string CurrentMd5 { get; }

        /// <summary>
        /// The timers kept under the key; null for none.
        /// </summary>
        Timers GetTimersByMd5(string md5);
    }
}
