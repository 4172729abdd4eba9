namespace BriraLin.RAC.Modeling.Core.ErrorHandling.Core
{
    /// <summary>
    /// Makes the handlers of the model check's findings.
    /// </summary>
    public interface IErrorHandlerFactory
    {
        /// <summary>
        /// The handler that repairs nothing: it only records findings as ignored.
        /// </summary>
        IErrorHandler CreateNullErrorHandler();
    }
}
