/*
 * WCF service contracts. Start takes a list of step names, and Progressing takes a percent and a
 * step status. IProgressBack is a separate contract holding only Cancel.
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

    [ServiceContract]
    public interface IProgressBack
    {
        [OperationContract]
        void Cancel();
    }
}
