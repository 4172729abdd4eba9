using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;

namespace BriraLin.RAC.Modeling.Core.ErrorHandling.Core
{
    /// <summary>
    /// What is done with a finding of the model check: ignored (kept as the user's decision) or
    /// ignored no more.
    /// </summary>
    public interface IErrorHandler
    {
        void IgnoreError(object checkedProperty, ErrorMessageItemViewModel finding);

        void UnIgnoreError(object checkedProperty, ErrorMessageItemViewModel finding);
    }
}
