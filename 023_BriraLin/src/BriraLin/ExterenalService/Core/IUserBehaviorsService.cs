/*
 * WCF service contract with three upload operations, for user behaviour messages, log messages and
 * install environment, plus a token-keyed query that returns the date of the last log upload.
 */
using System;
using System.ServiceModel;
using BriraLin.ExterenalService.Core.DataContract;

namespace BriraLin.ExterenalService.Core
{
    [ServiceContract]
    public interface IUserBehaviorsService
    {
        [OperationContract]
        void UploadUserBehaviors(UserBehaviorMessage message);

        [OperationContract]
        DateTime GetLastUploadLogDate(string token);

        [OperationContract]
        void UploadLogs(UserLogMessage message);

        [OperationContract]
        void UploadInstallEnvironment(UserInstallEnvironment environment);
    }
}
