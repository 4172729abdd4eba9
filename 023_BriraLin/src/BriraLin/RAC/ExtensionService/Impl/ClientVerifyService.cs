/*
 * Forwards client-side licence, version, account and health requests to a remote verification
 * contract and converts the replies back into client data objects. Each public method calls
 * Connecting first, which runs base.InitializeService under a lock. It then builds contract
 * objects from the client ones with the private To… converters or the Base helpers, calls the
 * matching Constract method and maps the reply back. Health calls are the exception to that order:
 * they convert their input before connecting. One class instance is shared by every importer, so
 * callers on different threads pass through the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.ExterenalService.Core.DataContract;
using System.ComponentModel.Composition;
using VerifyClient;
using BriraLin.ExterenalService.Core; 
namespace BriraLin.RAC.ExtensionService.Impl
{
    /// <summary>
    /// CreationPolicy.Shared makes the MEF container hand one instance to every import of
    /// IClientVerifyService, so concurrent callers share this object and its lock.
    /// </summary>
    [Export(typeof(IClientVerifyService)), PartCreationPolicy(CreationPolicy.Shared)]
    public class ClientVerifyService : ClientServiceBase,IClientVerifyService
    {
        private VerifyServiceClient verifyClient;

        public ClientVerifyService()
        {
        }

        /// <summary>
        /// Called at the top of every public method before Constract is touched. The lock on this
        /// instance keeps two threads from running base.InitializeService at the same time; what
        /// that call sets up is left to the base class.
        /// </summary>
        public void Connecting()
        {
            lock (this)
            {
                base.InitializeService();
            }
        }

        public ClientAccount GetAccountWithNet(string accountName)
        {
            Connecting();
            // The contract's account object is turned into a client account through
            // Base.ToDataAccount, with no null check here.
            return Base.ToDataAccount(Constract.GetAccountWithNet(accountName));
        }

        public ClientRequestResult Request(ClientLoginInfo client, ClientRequestInfo request, string serialNumber)
        {
            Connecting();
            RequestInfo requestInfo = GetRequestInfo(request);
            // The serialNumber argument is used only for ActivateLimit requests. For any other
            // type it is ignored, and requestInfo.SerialNumber keeps whatever
            // ObvalixObjectCreator.New gave it.
            if (request.Type == ClientRequestInfoType.ActivateLimit)
            {
                requestInfo.SerialNumber = serialNumber;
            }
            // The login info is converted with Base.ToServerLoginInfo. The registration overload
            // below differs only in using Base.ToServerNewRegiserInfo. Both share the same request
            // mapping and result conversion.
            return ToClientRequestResult(Constract.Request(Base.ToServerLoginInfo(client), requestInfo));
        }

        /// <summary>
        /// Copies the request fields one by one into a contract RequestInfo and maps the type by
        /// name. SerialNumber is deliberately left out because the two Request overloads set it
        /// themselves, and only for ActivateLimit.
        /// </summary>
        private RequestInfo GetRequestInfo(ClientRequestInfo request)
        {
            RequestInfo requestInfo = ObvalixObjectCreator.New<RequestInfo>();
            requestInfo.NetName = request.NetName;
            requestInfo._Id = request._Id;
            requestInfo.Name = request.Name;
            requestInfo.Guid = request.Guid;
            requestInfo.DogId = request.DogId;
            requestInfo.Count = request.Count;
            requestInfo.Allowed = request.Allowed;
            requestInfo.Period = request.Period;
            requestInfo.DayPalette = request.DayPalette;
            // No default branch. A ClientRequestInfoType not listed here leaves requestInfo.Type
            // at the value it got from ObvalixObjectCreator.New.
            switch (request.Type)
            {
                case ClientRequestInfoType.ActivateLimit:
                    requestInfo.Type = RequestInfoType.ActivateLimit;
                    break;
                case ClientRequestInfoType.DelayLimit:
                    requestInfo.Type = RequestInfoType.DelayLimit;
                    break;
                case ClientRequestInfoType.FreeLimit:
                    requestInfo.Type = RequestInfoType.FreeLimit;
                    break;
                case ClientRequestInfoType.BindingAccount:
                    requestInfo.Type = RequestInfoType.BindingAccount;
                    break;
                case ClientRequestInfoType.UnBindingAccount:
                    requestInfo.Type = RequestInfoType.UnBindingAccount;
                    break;
            }
            return requestInfo;
        }

        /// <summary>
        /// Same flow as the login overload, but for a client that is registering. Keep the two in
        /// step when changing the request handling.
        /// </summary>
        public ClientRequestResult Request(ClientRegisterInfo client, ClientRequestInfo request, string serialNumber)
        {
            Connecting();
            RequestInfo requestInfo = GetRequestInfo(request);
            if (request.Type == ClientRequestInfoType.ActivateLimit)
            {
                requestInfo.SerialNumber = serialNumber;
            }
            return ToClientRequestResult(Constract.Request(Base.ToServerNewRegiserInfo(client), requestInfo));

        }

        /// <summary>
        /// Maps the result type by name, converts nested objects only when present, and copies the
        /// scalar fields directly.
        /// </summary>
        private ClientRequestResult ToClientRequestResult(RequestResult requestResult)
        {
            ClientRequestResult clientResult = new ClientRequestResult();
            // No default branch. An unlisted RequestResultType leaves clientResult.Type at its
            // default value in a fresh ClientRequestResult, and no error is raised.
            switch (requestResult.Type)
            {
                case RequestResultType.FailResult:
                    clientResult.Type = ClientRequestResultType.FailResult;
                    break;
                case RequestResultType.NoResult:
                    clientResult.Type = ClientRequestResultType.NoResult;
                    break;
                case RequestResultType.SuccessResult:
                    clientResult.Type = ClientRequestResultType.SuccessResult;
                    break;
                case RequestResultType.UnNetResult:
                    clientResult.Type = ClientRequestResultType.UnNetResult;
                    break;
            }
            // Each nested object is converted only when non-null, so a missing Account, Unit or
            // UnPlugRule stays null on the client result instead of being passed to a Base
            // converter.
            if (requestResult.Account != null)
            {
                clientResult.Account = Base.ToDataAccount(requestResult.Account);
            }
            if (requestResult.Unit != null)
            {
                clientResult.Unit = Base.ToDataUnit(requestResult.Unit);
            }
            if (requestResult.UnPlugRule != null)
            {
                clientResult.UnPlugRule = Base.ToDataUnPlugRule(requestResult.UnPlugRule);
            }
            clientResult.Code = requestResult.Code;
            clientResult.CorpID = requestResult.CorpID;
            clientResult.DogID = requestResult.DogID;
            clientResult.FSerials = requestResult.FSerials;
            clientResult.Message = requestResult.Message;
            clientResult.Name = requestResult.Name;
            clientResult.ServerURI = requestResult.ServerURI;
            return clientResult;
        }

        public bool RePostEmail(string email)
        {
            Connecting();
            return Constract.RePostEmail(email);
        }

        /// <summary>
        /// Returns null when the contract returns null. Otherwise it returns a fresh
        /// ClientVersionInfo holding a copy of all twenty fields. The same twenty-field copy
        /// appears in GetVersionInfoByCode and GetVersionInfoBySerialNumber, so a new field must be
        /// added in all three places.
        /// </summary>
        public ClientVersionInfo GetVersionInfo()
        {
            Connecting();
            VersionInfo newVersionInfo = Constract.GetVersionInfo();
            if (newVersionInfo == null)
            {
                return null;
            }
            ClientVersionInfo versionInfo = new ClientVersionInfo();
            versionInfo.Alias = newVersionInfo.Alias;
            versionInfo.ClientUri = newVersionInfo.ClientUri;
            versionInfo.Code = newVersionInfo.Code;
            versionInfo.EndDate = newVersionInfo.EndDate;
            versionInfo.HomePageAddress = newVersionInfo.HomePageAddress;
            versionInfo.Id = newVersionInfo.Id;
            versionInfo.IerementCount = newVersionInfo.IerementCount;
            versionInfo.IsDownLoadClient = newVersionInfo.IsDownLoadClient;
            versionInfo.IsUpdate = newVersionInfo.IsUpdate;
            versionInfo.Memo = newVersionInfo.Memo;
            versionInfo.Name = newVersionInfo.Name;
            versionInfo.NeedUpdate = newVersionInfo.NeedUpdate;
            versionInfo.OPCAddress = newVersionInfo.OPCAddress;
            versionInfo.ProductDesription = newVersionInfo.ProductDesription;
            versionInfo.ProductName = newVersionInfo.ProductName;
            versionInfo.SerialNumber = newVersionInfo.SerialNumber;
            versionInfo.StartDate = newVersionInfo.StartDate;
            versionInfo.VersionHomePageAddress = newVersionInfo.VersionHomePageAddress;
            versionInfo.VersionLevel = newVersionInfo.VersionLevel;
            versionInfo.VersionName = newVersionInfo.VersionName;
            return versionInfo;
        }

        public DateTime GetServerTime()
        {
            Connecting();
            return Constract.GetServerTime();
        }

        /// <summary>
        /// The lists are passed through unchanged, and the reply uses the same result conversion as
        /// Request.
        /// </summary>
        public ClientRequestResult BindingRules(string account, string unitCode, List<string> unPligIds, List<string> netNames)
        {
            Connecting();
            return ToClientRequestResult(Constract.BindingRules(account, unitCode, unPligIds, netNames));
        }

        /// <summary>
        /// The local version is converted with ToClientVersion before the call, and the reply goes
        /// through ToClientLimitResult, which throws on an unrecognised limit type.
        /// </summary>
        public ClientLimitResult GetLimitResult(ClientLocalVersion version)
        {
            Connecting();
            return ToClientLimitResult(Constract.GetLimitResult(ToClientVersion(version)));
        }

        /// <summary>
        /// Each of the six LimitType values maps to the ClientLimitType of the same name and
        /// carries Count over. Any other value falls out of the switch and throws a general
        /// Exception. Unlike ToClientHealthBackInfo, this method does not cast a limit type through
        /// int.
        /// </summary>
        private ClientLimitResult ToClientLimitResult(LimitResult limitResult)
        {
            switch (limitResult.Type)
            {
                case LimitType.FailedLimit:
                    return new ClientLimitResult(ClientLimitType.FailedLimit, limitResult.Count);
                case LimitType.PrimaryLimit:
                    return new ClientLimitResult(ClientLimitType.PrimaryLimit, limitResult.Count);
                case LimitType.FreeLimit:
                    return new ClientLimitResult(ClientLimitType.FreeLimit, limitResult.Count);
                case LimitType.AdvancedLimit:
                    return new ClientLimitResult(ClientLimitType.AdvancedLimit, limitResult.Count);
                case LimitType.ToLimit:
                    return new ClientLimitResult(ClientLimitType.ToLimit, limitResult.Count);
                case LimitType.UnPlugRule:
                    return new ClientLimitResult(ClientLimitType.UnPlugRule, limitResult.Count);
            }
            throw new Exception("未知限制类型");
        }

        /// <summary>
        /// Both arguments go straight to the contract. The null handling and field copy match
        /// GetVersionInfo.
        /// </summary>
        public ClientVersionInfo GetVersionInfoByCode(string code, int livalue)
        {
            Connecting();
            VersionInfo newVersionInfo = Constract.GetVersionInfoByCode(code, livalue);
            if (newVersionInfo == null)
            {
                return null;
            }
            ClientVersionInfo versionInfo = new ClientVersionInfo();
            versionInfo.Alias = newVersionInfo.Alias;
            versionInfo.ClientUri = newVersionInfo.ClientUri;
            versionInfo.Code = newVersionInfo.Code;
            versionInfo.EndDate = newVersionInfo.EndDate;
            versionInfo.HomePageAddress = newVersionInfo.HomePageAddress;
            versionInfo.Id = newVersionInfo.Id;
            versionInfo.IerementCount = newVersionInfo.IerementCount;
            versionInfo.IsDownLoadClient = newVersionInfo.IsDownLoadClient;
            versionInfo.IsUpdate = newVersionInfo.IsUpdate;
            versionInfo.Memo = newVersionInfo.Memo;
            versionInfo.Name = newVersionInfo.Name;
            versionInfo.NeedUpdate = newVersionInfo.NeedUpdate;
            versionInfo.OPCAddress = newVersionInfo.OPCAddress;
            versionInfo.ProductDesription = newVersionInfo.ProductDesription;
            versionInfo.ProductName = newVersionInfo.ProductName;
            versionInfo.SerialNumber = newVersionInfo.SerialNumber;
            versionInfo.StartDate = newVersionInfo.StartDate;
            versionInfo.VersionHomePageAddress = newVersionInfo.VersionHomePageAddress;
            versionInfo.VersionLevel = newVersionInfo.VersionLevel;
            versionInfo.VersionName = newVersionInfo.VersionName;
            return versionInfo;
        }
        /// <summary>
        /// The serial number is sent together with the converted local version, and the reply is
        /// copied with the same twenty-field mapping as the other version lookups.
        /// </summary>
        public ClientVersionInfo GetVersionInfoBySerialNumber(string serialNumber, ClientLocalVersion version)
        {
            Connecting();
            VersionInfo newVersionInfo = Constract.GetVersionInfoBySerialNumber(serialNumber, ToClientVersion(version));
            if (newVersionInfo == null)
            {
                return null;
            }
            ClientVersionInfo versionInfo = new ClientVersionInfo();
            versionInfo.Alias = newVersionInfo.Alias;
            versionInfo.ClientUri = newVersionInfo.ClientUri;
            versionInfo.Code = newVersionInfo.Code;
            versionInfo.EndDate = newVersionInfo.EndDate;
            versionInfo.HomePageAddress = newVersionInfo.HomePageAddress;
            versionInfo.Id = newVersionInfo.Id;
            versionInfo.IerementCount = newVersionInfo.IerementCount;
            versionInfo.IsDownLoadClient = newVersionInfo.IsDownLoadClient;
            versionInfo.IsUpdate = newVersionInfo.IsUpdate;
            versionInfo.Memo = newVersionInfo.Memo;
            versionInfo.Name = newVersionInfo.Name;
            versionInfo.NeedUpdate = newVersionInfo.NeedUpdate;
            versionInfo.OPCAddress = newVersionInfo.OPCAddress;
            versionInfo.ProductDesription = newVersionInfo.ProductDesription;
            versionInfo.ProductName = newVersionInfo.ProductName;
            versionInfo.SerialNumber = newVersionInfo.SerialNumber;
            versionInfo.StartDate = newVersionInfo.StartDate;
            versionInfo.VersionHomePageAddress = newVersionInfo.VersionHomePageAddress;
            versionInfo.VersionLevel = newVersionInfo.VersionLevel;
            versionInfo.VersionName = newVersionInfo.VersionName;
            return versionInfo;
        }

        /// <summary>
        /// Same shape as GetLimitResult, with the serial number passed alongside the converted
        /// local version.
        /// </summary>
        public ClientLimitResult GetLimitResultBySerialNumber(string serialNumber, ClientLocalVersion version)
        {
            Connecting();
            return ToClientLimitResult(Constract.GetLimitResultBySerialNumber(serialNumber, ToClientVersion(version)));

        }

        /// <summary>
        /// Copies fourteen fields from the local version into a contract ClientVersion created by
        /// ObvalixObjectCreator.New. Any field not listed here keeps that creator's value.
        /// </summary>
        private ClientVersion ToClientVersion(ClientLocalVersion localVersion)
        {
            ClientVersion clientVersion = ObvalixObjectCreator.New<ClientVersion>();
            clientVersion.VersionCode = localVersion.VersionCode;
            clientVersion.LevelCode = localVersion.LevelCode;
            clientVersion.Dog = localVersion.Dog;
            clientVersion.NeedUpdate = localVersion.NeedUpdate;
            clientVersion.IsUpdate = localVersion.IsUpdate;
            clientVersion.IsExtService = localVersion.IsExtService;
            clientVersion.ProductCode = localVersion.ProductCode;
            clientVersion.ClientSN = localVersion.ClientSN;
            clientVersion.OPCAddress = localVersion.OPCAddress;
            clientVersion.HomePageAddress = localVersion.HomePageAddress;
            clientVersion.HttpAddress = localVersion.HttpAddress;
            clientVersion.VersionHomePageAddress = localVersion.VersionHomePageAddress;
            clientVersion.MD5 = localVersion.MD5;
            clientVersion.SpecialCode = localVersion.SpecialCode;
            return clientVersion;
        }

        /// <summary>
        /// Converts the input before calling Connecting, since building HealthInfo does not need
        /// the connection. The three health calls and their A variants share this shape and differ
        /// only in the contract method they invoke.
        /// </summary>
        public ClientHealthBackInfo StartHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.StartHealth(info));
        }

        public ClientHealthBackInfo OnHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.OnHealth(info));
        }

        public ClientHealthBackInfo EndHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.EndHealth(info));
        }

        private HealthInfo ToHealthInfo(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ObvalixObjectCreator.New<HealthInfo>();
            info.Time = healthInfo.Time;
            info.LimitCode = healthInfo.LimitCode;
            // The type is cast through int, so matching depends on the two enums sharing numeric
            // values, not names. Because a C# enum cast does no range check, a value with no
            // counterpart becomes an unnamed HealthType rather than an error. For example, client
            // value 2 always becomes HealthType 2.
            info.Type = (HealthType)(((int)healthInfo.Type));
            info.DisConnection = healthInfo.DisConnection;
            return info;
        }

        private ClientHealthBackInfo ToClientHealthBackInfo(HealthBackInfo backInfo)
        {
            ClientHealthBackInfo info = ObvalixObjectCreator.New<ClientHealthBackInfo>();
            info.Count = backInfo.Count;
            info.Message = backInfo.Message;
            info.NeedRequset = backInfo.NeedRequset;
            // Same numeric cast into ClientLimitType. Unlike ToClientLimitResult, an unknown
            // backInfo.Type passes through silently instead of throwing.
            info.Type = (ClientLimitType)((int)backInfo.Type);
            return info;
        }

        /// <summary>
        /// Expects the contract to return a config with a non-null ClientLimitInfos array; there is
        /// no null check on either. The result array has the same length and order: three server
        /// entries become three ClientLimitInfo objects at indexes 0 to 2, and an empty array gives
        /// an empty result.
        /// </summary>
        public ClientActivateConfig GetActivateConfig()
        {
            Connecting();
            var cfg = Constract.GetActivateConfig();
            ClientActivateConfig config = new ClientActivateConfig();
            config.IsEnable = cfg.IsEnable;
            var limitInfos = cfg.ClientLimitInfos;
            config.ClientLimitInfos = new ClientLimitInfo[limitInfos.Length];
            for (int i = 0; i < limitInfos.Length; i++)
            {
                ClientLimitInfo limit = new ClientLimitInfo();
                limit.FullName = limitInfos[i].FullName;
                limit.Code = limitInfos[i].Code;
                limit.Count = limitInfos[i].Count;
                config.ClientLimitInfos[i] = limit;
            }
            return config;
        }

        /// <summary>
        /// Connecting runs synchronously on the caller's thread, and the upload is then queued
        /// through delegate BeginInvoke. The method returns at once, reports nothing back, and the
        /// caller never sees an upload failure.
        /// </summary>
        public void UploadDogInfo(ClientDogInfo dogInfo)
        {
            Connecting();
            Action callback = () =>
            {
                try
                {
                    // dogInfo is read only when the delegate runs, so the values sent are those on
                    // the captured object at that moment, not necessarily those at the time of the
                    // call.
                    Constract.UploadDogInfo(new DogInfo() { DogId = dogInfo.DogId, DogName = dogInfo.DogName });
                }
                catch (Exception ex)
                {
                    // Any exception from the upload is caught here and only logged with its
                    // message, with this passed as the context object. Nothing is rethrown from
                    // the background call.
                    LogHelper.WriteLog("上传加密锁异常:"+ex.Message,this);
                }
            };
            callback.BeginInvoke(null, null);
        }

        /// <summary>
        /// A variant of StartHealth: same conversion order and result mapping, but it calls
        /// Constract.StartAHealth.
        /// </summary>
        public ClientHealthBackInfo StartAHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.StartAHealth(info));
        }

        /// <summary>
        /// A variant of OnHealth that calls Constract.OnAHealth.
        /// </summary>
        public ClientHealthBackInfo OnAHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.OnAHealth(info));
        }

        /// <summary>
        /// A variant of EndHealth that calls Constract.EndAHealth; the conversions are shared with
        /// the other health calls.
        /// </summary>
        public ClientHealthBackInfo EndAHealth(ClientHealthInfo healthInfo)
        {
            HealthInfo info = ToHealthInfo(healthInfo);
            Connecting();
            return ToClientHealthBackInfo(Constract.EndAHealth(info));
        }
    }
}
