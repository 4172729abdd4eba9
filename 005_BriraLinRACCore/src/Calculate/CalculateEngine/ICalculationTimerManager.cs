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
    }
}
