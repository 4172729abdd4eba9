/*
 * Declares a WCF service contract for saving project behavior info and used command names, and for
 * sending behaviors, logs and install-environment data to a server; every operation returns void,
 * so callers get no result back.
 */
using BriraLin.RAC.ExtensionService.Core.Data;
using System;
using System.ServiceModel;

namespace BriraLin.RAC.ExtensionService.Core
{
    [ServiceContract]
    public interface IUserBehaviorsDataService
    {
        [OperationContract]
        void SaveProjectBehaviorInfo(ProjectBehaviorInfo behaviorInfo);

        [OperationContract]
        void UseCommand(string commandName);

        [OperationContract]
        void SendBehaviorsToServer(string serverAddressFlag);

        [OperationContract]
        void SendLogsToServer(string logDirectory);

        [OperationContract]
        void SendInstallEnvironment(string installType, Func<byte[]> tranceData);

        /// <summary>
        ///   推送行为方法
        /// </summary>
        /// <param name="serverAddress"> url </param>
        [OperationContract]
        void SendABehaviorsToServer(string serverAddress);

        /// <summary>
        /// SendABehaviorsToServer, SendALogsToServer and SendAInstallEnvironment take the same
        /// parameter types as the unprefixed send operations above.
        /// </summary>
        [OperationContract]
        void SendALogsToServer(string logDirectory);

        [OperationContract]
        void SendAInstallEnvironment(string installType, Func<byte[]> func);
    }
}
