/*
 * Adds a StatisticsFilterOption, read through Option and passed in through ConfirmOption, to the
 * filter manager.
 */
using BriraLin.RAC.Core.DB.Filter.Option;

namespace BriraLin.RAC.Core.Core.FilterManager
{
    public interface IStatisticsFilterManager : IFilterManager
    {
        StatisticsFilterOption Option { get; }
        void ConfirmOption(StatisticsFilterOption option);
    }
}
