/*
 * Declares a WCF service contract for a client talking to a server: it covers reading the server
 * time, account lookup, login and registration requests, binding rules, version and limit queries
 * by code or serial number, activation config and uploading ClientDogInfo. It also has two
 * parallel sets of health operations (Start, On, End) that each take a ClientHealthInfo and return
 * a ClientHealthBackInfo. The contract itself enforces no call order between these operations.
 */
namespace BriraLin.RAC.ExtensionService.Core
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using BriraLin.RAC.ExtensionService.Core.Data;

    [ServiceContract]
    public interface IClientVerifyService
    {
        [OperationContract]
        DateTime GetServerTime();

        [OperationContract]
        void Connecting();

        [OperationContract]
        ClientAccount GetAccountWithNet(string account);

        /// <summary>
        /// Both Request overloads get explicit operation names because WCF needs each operation in
        /// a contract to have a unique name; without LoginRequest and RegisterRequest the two
        /// overloads would clash when the contract is loaded.
        /// </summary>
        [OperationContract(Name = "LoginRequest")]
        ClientRequestResult Request(ClientLoginInfo loginInfo, ClientRequestInfo requestInfo, string serialNumber);

        [OperationContract(Name = "RegisterRequest")]
        ClientRequestResult Request(ClientRegisterInfo registerInfo, ClientRequestInfo requestInfo, string serialNumber);

        [OperationContract]
        bool RePostEmail(string account);

        [OperationContract]
        ClientRequestResult BindingRules(string account, string rules, List<string> commands, List<string> othersPermissions);

        [OperationContract]
        ClientVersionInfo GetVersionInfoByCode(string locationCode, int purposes);

        [OperationContract]
        ClientLimitResult GetLimitResult(ClientLocalVersion local);

        [OperationContract]
        ClientVersionInfo GetVersionInfoBySerialNumber(string serialNumber, ClientLocalVersion local);

        [OperationContract]
        ClientLimitResult GetLimitResultBySerialNumber(string serialNumber, ClientLocalVersion local);

        [OperationContract]
        ClientActivateConfig GetActivateConfig();

        [OperationContract]
        ClientHealthBackInfo StartHealth(ClientHealthInfo healthInfo);

        [OperationContract]
        ClientHealthBackInfo OnHealth(ClientHealthInfo healthInfo);

        [OperationContract]
        ClientHealthBackInfo EndHealth(ClientHealthInfo healthInfo);

        [OperationContract]
        void UploadDogInfo(ClientDogInfo infos);

        /// <summary>
        /// StartAHealth, OnAHealth and EndAHealth take and return the same types as StartHealth,
        /// OnHealth and EndHealth, forming a second set of operations beside them.
        /// </summary>
        [OperationContract]
        ClientHealthBackInfo StartAHealth(ClientHealthInfo healthInfo);

        [OperationContract]
        ClientHealthBackInfo OnAHealth(ClientHealthInfo healthInfo);

        [OperationContract]
        ClientHealthBackInfo EndAHealth(ClientHealthInfo healthInfo);
    }
}
