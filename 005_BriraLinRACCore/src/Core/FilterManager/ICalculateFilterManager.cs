using BriraLin.RAC.Core.DB.Filter.Option;

namespace BriraLin.RAC.Core.Core.FilterManager
{
    public interface ICalculateFilterManager : IFilterManager
    {
        CalculateFilterOption Option { get; }
        /// <summary>
        /// Replaces the current option with the one confirmed by the user.
        /// </summary>
        void ConfirmOption(CalculateFilterOption option);

        /// <summary>
        /// The component types the filter has ticked.
        /// </summary>
        ComponentsTrees ComponentsTrees { get; }
    }
}
