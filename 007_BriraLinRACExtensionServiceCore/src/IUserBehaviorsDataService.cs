using BriraLin.RAC.ExtensionService.Core.Data;
using System;

namespace BriraLin.RAC.ExtensionService.Core
{
    public interface IUserBehaviorsDataService
    {
        void SaveProjectBehaviorInfo(ProjectBehaviorInfo behaviorInfo);

        void UseCommand(string commandName);

        /// <summary>
        /// This takes an address flag, whereas SendABehaviorsToServer takes the URL itself.
        /// </summary>
        void SendBehaviorsToServer(string serverAddressFlag);

        void SendLogsToServer(string logDirectory);

        /// <summary>
        /// Install data is passed as a callback, so the bytes are produced only when the
        /// implementation invokes it.
        /// </summary>
        void SendInstallEnvironment(string installType, Func<byte[]> tranceData);

        /// <summary>
        ///   推送行为方法
        /// </summary>
        /// <param name="serverAddress"> url </param>
        void SendABehaviorsToServer(string serverAddress);

        void SendALogsToServer(string logDirectory);

        void SendAInstallEnvironment(string installType, Func<byte[]> func);
    }
}
