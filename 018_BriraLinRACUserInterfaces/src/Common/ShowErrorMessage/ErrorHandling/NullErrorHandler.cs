using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;

namespace BriraLin.RAC.Modeling.Core.ErrorHandling.Core
{
    /// <summary>
    /// The handler of findings no rule handles: ignoring or taking back an ignore changes nothing
    /// more (the finding stores its own ignore state).
    /// </summary>
    public class NullErrorHandler : IErrorHandler
    {
        public void IgnoreError(object checkedProperty, ErrorMessageItemViewModel finding)
        {
        }

        public void UnIgnoreError(object checkedProperty, ErrorMessageItemViewModel finding)
        {
        }
    }
}
