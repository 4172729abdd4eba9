/*
 * Declares a WCF service contract with one operation, Cancel, which takes no arguments.
 */
using System.ServiceModel;

namespace BriraLin.RAC.Progress.Core
{
    [ServiceContract]
    public interface IProgressBack
    {
        [OperationContract]
        void Cancel();
    }
}
