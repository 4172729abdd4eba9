/*
 * Declares a WCF service contract whose two operations pass the step names and report a percentage
 * with a step status.
 */
using BriraLin.RAC.Progress.Core.Data;
using System.Collections.Generic;
using System.ServiceModel;

namespace BriraLin.RAC.Progress.Core
{
    [ServiceContract]
    public interface IProgress
    {
        [OperationContract]
        void Start(IList<string> steps);

        [OperationContract]
        void Progressing(int precent, StatusWithStepData stepWithStatus);
    }
}
