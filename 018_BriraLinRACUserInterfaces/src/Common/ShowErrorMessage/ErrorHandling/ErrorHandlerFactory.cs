using System.ComponentModel.Composition;

namespace BriraLin.RAC.Modeling.Core.ErrorHandling.Core
{
    [Export(typeof(IErrorHandlerFactory))]
    public class ErrorHandlerFactory : IErrorHandlerFactory
    {
        public IErrorHandler CreateNullErrorHandler()
        {
            return new NullErrorHandler();
        }
    }
}
