/*
 * A time filter reports which kind it is and can be cleared.
 */
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.Filter
{
    public interface ITimeFilter
    {
        TimeFilterType FilterType { get; }

        void Clear();
    }
}
