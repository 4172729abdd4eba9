namespace BriraLin.RAC.ExtensionService.Core
{
    using System;
    using System.Collections.Generic;
    using BriraLin.RAC.ExtensionService.Core.Data;

    /// <summary>
    /// Client-side contract for the licence server. Login and registration share the name Request
    /// and differ only by the first argument's type.
    /// </summary>
    public interface IClientVerifyService
    {
        DateTime GetServerTime();

        void Connecting();

        ClientAccount GetAccountWithNet(string account);

        /// <summary>
        /// A null first argument will not compile without a cast, because both overloads take a
        /// reference type there.
        /// </summary>
        ClientRequestResult Request(ClientLoginInfo loginInfo, ClientRequestInfo requestInfo, string serialNumber);

        ClientRequestResult Request(ClientRegisterInfo registerInfo, ClientRequestInfo requestInfo, string serialNumber);

        bool RePostEmail(string account);

        ClientRequestResult BindingRules(string account, string rules, List<string> commands, List<string> othersPermissions);

        ClientVersionInfo GetVersionInfoByCode(string locationCode, int purposes);

        ClientLimitResult GetLimitResult(ClientLocalVersion local);

        ClientVersionInfo GetVersionInfoBySerialNumber(string serialNumber, ClientLocalVersion local);

        ClientLimitResult GetLimitResultBySerialNumber(string serialNumber, ClientLocalVersion local);

        ClientActivateConfig GetActivateConfig();

        /// <summary>
        /// Start, On and End form one health-check cycle. The A-prefixed trio below has the same
        /// signatures and is a separate cycle.
        /// </summary>
        ClientHealthBackInfo StartHealth(ClientHealthInfo healthInfo);

        ClientHealthBackInfo OnHealth(ClientHealthInfo healthInfo);

        ClientHealthBackInfo EndHealth(ClientHealthInfo healthInfo);

        void UploadDogInfo(ClientDogInfo infos);

        ClientHealthBackInfo StartAHealth(ClientHealthInfo healthInfo);

        ClientHealthBackInfo OnAHealth(ClientHealthInfo healthInfo);

        ClientHealthBackInfo EndAHealth(ClientHealthInfo healthInfo);
    }
}
