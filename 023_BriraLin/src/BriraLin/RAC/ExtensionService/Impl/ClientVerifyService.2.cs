/*
 * Connects the client-side verify interface to a remote external service. Each call maps local
 * data types into the service's data contracts, calls a freshly created ExternalServiceClient, and
 * maps the reply back. The calls cover account lookup, login and registration requests, version
 * and limit checks, server time, binding, activation settings, and a start, on and end heartbeat
 * cycle in which the user picks which sessions go offline. Shared private helpers convert request
 * info, client version, health info and request results, so most public methods differ mainly in
 * which remote call they make. The class is exported as one shared MEF part, so a single instance
 * serves every importer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.ExtensionService.Core.Exceptions;
using D = BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.Framework;
using BriraLin.ExterenalService.Core;
using System.ServiceModel.Security;
using BriraLin.ExterenalService.Core.DataContract;
using VerifyServiceProxies;
namespace BriraLin.RAC.ExtensionService.Impl
{
    [Export(typeof(IClientVerifyService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ClientVerifyService : ClientServiceBase, IClientVerifyService
    {
        #region Private

        /// <summary>
        /// Holds only the client of the most recent call. Every method that talks to the service
        /// replaces it with a new ExternalServiceClient first, so no client object carries over
        /// from one call to the next.
        /// </summary>
        private ExternalServiceClient ClientVerifyServiceFactory;

        #endregion Private

        public ClientVerifyService()
            : base()
        {
           
        }

        #region IClientVerifyService 成员
        public void Connecting()
        {
            // Later calls replace this client object with their own new one, so they do not go
            // through the client that Connecting used.
            ClientVerifyServiceFactory = new ExternalServiceClient();
            ClientVerifyServiceFactory.Connecting();
        }

        public BriraLin.RAC.ExtensionService.Core.Data.ClientAccount GetAccountWithNet(string registerCode)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            BriraLin.ExterenalService.Core.Account responseAccount = ClientVerifyServiceFactory.GetAccountWithNet(registerCode);
            // A null reply is passed on as null rather than as an empty account, so callers must
            // check for it.
            if (responseAccount == null)
            {
                return null;
            }
            else
            {
                // Fields are renamed on the way: ActivatedCode becomes ActivateCode, QuotaIds
                // becomes Qds and DeviceIds becomes Des.
                return new ClientAccount
                {
                    UserId = responseAccount.UserId,
                    ActivateCode = responseAccount.ActivatedCode,
                    IsBlackList = responseAccount.IsBlackList,
                    IsForever = responseAccount.IsForever,
                    Qds = responseAccount.QuotaIds,
                    Des = responseAccount.DeviceIds
                };
            }
           
        }

        /// <summary>
        /// Only the user id and password of the login info are sent. The reply goes through
        /// GetBackRequestResult, so a null reply comes back as Fail rather than null.
        /// </summary>
        public D.ClientRequestResult Request(BriraLin.RAC.ExtensionService.Core.Data.ClientLoginInfo loginInfo, BriraLin.RAC.ExtensionService.Core.Data.ClientRequestInfo requestInfo, string registerCode)
        {
            //转换
            BriraLin.ExterenalService.Core.DataContract.LoginInfo loginexterenalServiceLogin =
                new BriraLin.ExterenalService.Core.DataContract.LoginInfo
                {
                    UserId = loginInfo.UserId,
                    Password = loginInfo.Password,
                };
            BriraLin.ExterenalService.Core.DataContract.RequestInfo exterenalServiceRequest = GetRequestInfo(requestInfo);
            //服务器端操作
            ClientVerifyServiceFactory = new ExternalServiceClient();
            BriraLin.ExterenalService.Core.DataContract.RequestResult result = ClientVerifyServiceFactory.LoginRequest(loginexterenalServiceLogin, exterenalServiceRequest, registerCode);
            return GetBackRequestResult(result);
        }

        /// <summary>
        /// Both Request overloads share this mapping. It reads o.VersionInfo without a null check,
        /// so the request info must carry version info. QQ is sent as QqNumber, and Qds and Des are
        /// sent as Qualifications and Descriptions.
        /// </summary>
        private static BriraLin.ExterenalService.Core.DataContract.RequestInfo GetRequestInfo(BriraLin.RAC.ExtensionService.Core.Data.ClientRequestInfo o)
        {
            return new BriraLin.ExterenalService.Core.DataContract.RequestInfo
            {
                Appointment = o.Appointment,
                Email = o.Email,
                Name = o.Name,
                OfficePhone = o.OfficePhone,
                Phone = o.Phone,
                QqNumber = o.QQ,
                Salesman = o.Salesman,
                ApplyDescription = o.ApplyDescription,
                Industry = o.Industry,
                Professional = o.Professional,
                Department = o.Department,
                Province = o.Province,
                City = o.City,
                RequestFrom = o.RequestFrom,
                IsFree = o.IsFree,
                ClientVersionInfo = new BriraLin.ExterenalService.Core.DataContract.ClientVersion()
                {
                    ProductName = o.VersionInfo.ProductName,
                    Version = o.VersionInfo.Version
                },
                Qualifications = o.Qds,
                Descriptions = o.Des
            };
        }

        /// <summary>
        /// Sends the name, account type, password and publishing company as registration data. It
        /// uses the same request-info mapping as the login overload and passes the register code
        /// along unchanged.
        /// </summary>
        public D.ClientRequestResult Request(BriraLin.RAC.ExtensionService.Core.Data.ClientRegisterInfo registerInfo, BriraLin.RAC.ExtensionService.Core.Data.ClientRequestInfo requestInfo, string registerCode)
        {
            //转换
            BriraLin.ExterenalService.Core.DataContract.RegisterInfo register = new BriraLin.ExterenalService.Core.DataContract.RegisterInfo
            {
                Name = registerInfo.Name,
                AccountType = registerInfo.AccountType,
                Password = registerInfo.Password,
                PublishCompanyName = registerInfo.PublishCompanyName,
            };
            BriraLin.ExterenalService.Core.DataContract.RequestInfo request = GetRequestInfo(requestInfo);
            //服务器端操作
            ClientVerifyServiceFactory = new ExternalServiceClient();
            BriraLin.ExterenalService.Core.DataContract.RequestResult result = ClientVerifyServiceFactory.RegisterRequest(register, request, registerCode);
            return GetBackRequestResult(result);
        }

        /// <summary>
        /// Starts from Fail so that a null reply never reads as success. Only
        /// RequestResultType.Success maps to Success. For example, a reply of any other type keeps
        /// Fail but still passes its ResultInfo on, while a null reply leaves ResultInfo unset.
        /// </summary>
        private D.ClientRequestResult GetBackRequestResult(BriraLin.ExterenalService.Core.DataContract.RequestResult o)
        {
            D.ClientRequestResult result = new D.ClientRequestResult
            {
                ResultType = D.ClientRequestResultType.Fail                
            };
            if (o != null)
            {
                result.ResultType = o.ResultType.Equals(RequestResultType.Success) ? ClientRequestResultType.Success : ClientRequestResultType.Fail;
                result.ResultInfo = o.ResultInfo;
            }
            return result;
        }

        public bool RePostEmail(string registerCode)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            return ClientVerifyServiceFactory.RePostEmail(registerCode);
        }

        /// <summary>
        /// Never returns null. With no reply, the caller gets a ClientVersionInfo whose fields keep
        /// their defaults, so an empty answer has to be told apart by its values.
        /// </summary>
        public ClientVersionInfo GetVersionInfo()
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            D.ClientVersionInfo result = new D.ClientVersionInfo();
            BriraLin.ExterenalService.Core.DataContract.VersionInfo response = ClientVerifyServiceFactory.GetVersionInfo();

            if (response != null)
            {
                result.Version = response.Version;
                result.DateTime = response.DateTime;
                result.UpdateLog = response.UpdateLog;
                result.UpdateWebPath = response.UpdateWebPath;
            }
            return result;
        }

        public DateTime GetServerTime()
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            return ClientVerifyServiceFactory.GetServerTime();
        }

        /// <summary>
        /// The qds and des lists go to the service as given. The reply goes through
        /// GetBackRequestResult, so a null reply reads as Fail.
        /// </summary>
        public D.ClientRequestResult BindingRules(string registerCode, string password, List<string> qds, List<string> des)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            BriraLin.ExterenalService.Core.DataContract.RequestResult result =
                ClientVerifyServiceFactory.BindingRules(registerCode, password, qds, des);

            return GetBackRequestResult(result);
        }

        #endregion

        /// <summary>
        /// Builds, field for field, the same ClientVersion that GetClientVersion builds.
        /// </summary>
        public D.ClientLimitResult GetLimitResult(ClientLocalVersion clientLocalVersion)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            BriraLin.ExterenalService.Core.DataContract.ClientVersion client = new BriraLin.ExterenalService.Core.DataContract.ClientVersion
            {
                ProductName = clientLocalVersion.ProductName,
                Version = clientLocalVersion.Version,
                Date =clientLocalVersion.Date,
                Year = clientLocalVersion.Year,
                VersionName = clientLocalVersion.VersionName,
                PatchNumber = clientLocalVersion.PatchNumber,
                PatchName = clientLocalVersion.PatchName,
                ProductCode = clientLocalVersion.ProductCode,
                IsFree = clientLocalVersion.IsFree
            };

            BriraLin.ExterenalService.Core.DataContract.LimitResult response = ClientVerifyServiceFactory.GetLimitResult(client);
            // The reply is used without a null check. LimitType is cast by its number, so
            // ClientLimitType must keep the same numeric values as the service's limit type; an
            // unmatched number passes through as an unnamed enum value.
            return new ClientLimitResult { LimitType = (ClientLimitType)response.LimitType, UpdateUrl = response.UpdateUrl };
        }
        /// <summary>
        /// Uses the same null handling as GetVersionInfo: the partner code and year go to the
        /// service, and a null reply gives a default ClientVersionInfo.
        /// </summary>
        public D.ClientVersionInfo GetVersionInfoByCode(string partnerCode, int year)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            D.ClientVersionInfo result = new D.ClientVersionInfo();
            BriraLin.ExterenalService.Core.DataContract.VersionInfo response = ClientVerifyServiceFactory.GetVersionInfoByCode(partnerCode, year);
            if (response != null)
            {
                result.Version = response.Version;
                result.DateTime = response.DateTime;
                result.UpdateLog = response.UpdateLog;
                result.UpdateWebPath = response.UpdateWebPath;
            }
            return result;
        }

        #region 检查版本信息-2014.12.28增加
        /// <summary>
        /// 通过序列号返回最新节点信息
        /// </summary>
        public BriraLin.RAC.ExtensionService.Core.Data.ClientVersionInfo GetVersionInfoBySerialNumber(string serialNumber, BriraLin.RAC.ExtensionService.Core.Data.ClientLocalVersion clientLocalVersion)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            D.ClientVersionInfo result = new D.ClientVersionInfo();
            BriraLin.ExterenalService.Core.DataContract.VersionInfo response = ClientVerifyServiceFactory.GetVersionInfoBySerialNumber(serialNumber, GetClientVersion(clientLocalVersion));

            if (response != null)
            {
                result.Version = response.Version;
                result.DateTime = response.DateTime;
                result.UpdateLog = response.UpdateLog;
                result.UpdateWebPath = response.UpdateWebPath;
            }
            return result;
        }

        /// <summary>
        /// 通过序列号获取返回信息
        /// </summary>
        public BriraLin.RAC.ExtensionService.Core.Data.ClientLimitResult GetLimitResultBySerialNumber(string serialNumber, BriraLin.RAC.ExtensionService.Core.Data.ClientLocalVersion clientLocalVersion)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();

            BriraLin.ExterenalService.Core.DataContract.LimitResult response =
                ClientVerifyServiceFactory.GetLimitResultBySerialNumber(serialNumber, GetClientVersion(clientLocalVersion));

            // As in GetLimitResult, the reply has no null check and LimitType is carried over by
            // its number.
            return new ClientLimitResult { LimitType = (ClientLimitType)response.LimitType, UpdateUrl = response.UpdateUrl };
        }

        /// <summary>
        /// Shared by the two serial-number calls. It copies every version field, including the
        /// patch data and the free flag.
        /// </summary>
        private ClientVersion GetClientVersion(ClientLocalVersion o)
        {
            BriraLin.ExterenalService.Core.DataContract.ClientVersion result = new BriraLin.ExterenalService.Core.DataContract.ClientVersion
            {
                ProductName = o.ProductName,
                Version = o.Version,
                Date = o.Date,
                Year = o.Year,
                VersionName = o.VersionName,
                PatchNumber = o.PatchNumber,
                PatchName = o.PatchName,
                ProductCode = o.ProductCode,
                IsFree = o.IsFree
            };
            return result;
        }

        #endregion

        #region 心跳功能-2014.12.29增加

        /// <summary>
        /// The three heartbeat calls differ only in the remote method. Each wraps the serial number
        /// and token through GetHealthInfo and converts the reply through GetClientHealthBackInfo.
        /// </summary>
        public ClientHealthBackInfo StartHealth(ClientHealthInfo healthInfo)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            HealthBackInfo response = ClientVerifyServiceFactory.StartHealth(GetHealthInfo(healthInfo));
            return GetClientHealthBackInfo(response);
        }

        /// <summary>
        /// 客户端发起心跳请求
        /// </summary>
        public ClientHealthBackInfo OnHealth(ClientHealthInfo healthInfo)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            HealthBackInfo response = ClientVerifyServiceFactory.OnHealth(GetHealthInfo(healthInfo));
            return GetClientHealthBackInfo(response);
        }

        /// <summary>
        /// 客户端结束连接
        /// </summary>
        public ClientHealthBackInfo EndHealth(ClientHealthInfo healthInfo)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            HealthBackInfo response = ClientVerifyServiceFactory.EndHealth(GetHealthInfo(healthInfo));
            return GetClientHealthBackInfo(response);
        }

        /// <summary>
        /// Only the serial number and token are sent with a heartbeat.
        /// </summary>
        private BriraLin.ExterenalService.Core.HealthInfo GetHealthInfo(ClientHealthInfo o)
        {
            BriraLin.ExterenalService.Core.HealthInfo result = new BriraLin.ExterenalService.Core.HealthInfo
            {
                SerialNumber = o.SerialNumber,
                Token = o.Token,
            };

            return result;
        }

        /// <summary>
        /// Neither the reply nor its OnlineInfos is null-checked. Each online entry is added
        /// straight to ClientOnlineInfos, so that list must already exist on a new
        /// ClientHealthBackInfo. An empty OnlineInfos gives a result with no entries.
        /// </summary>
        private ClientHealthBackInfo GetClientHealthBackInfo(HealthBackInfo o)
        {
            ClientHealthBackInfo result = new ClientHealthBackInfo
            {
                ClientHealthType = GetClientHealthType(o.HealthType)
            };
            foreach (OnlineInfo item in o.OnlineInfos)
            {
                result.ClientOnlineInfos.Add(new ClientOnlineInfo()
                {
                    SerialNumber = item.SerialNumber,
                    RequestName = item.RequestName,
                    OnlineCount = item.OnlineCount
                });
            }
            return result;
        }

        /// <summary>
        /// The heartbeat's answer for the client: over the online limit the user picks sessions to
        /// take offline; every other answer but a normal one ends the session.
        /// </summary>
        private static ClientHealthType GetClientHealthType(HealthType healthType)
        {
            // SelfOut and TimeOut both map to OfflineUtilTime. Any value not named here falls to
            // OfflineExpired. For example, UpperToLimit gives Disconnected, while an unlisted
            // health type gives OfflineExpired.
            switch (healthType)
            {
                case HealthType.NormalHealth:
                    return ClientHealthType.Normal;
                case HealthType.UpperToLimit:
                    return ClientHealthType.Disconnected;
                case HealthType.SelfOut:
                case HealthType.TimeOut:
                    return ClientHealthType.OfflineUtilTime;
                default:
                    return ClientHealthType.OfflineExpired;
            }
        }

        /// <summary>
        /// The verify service has one heartbeat cycle; the A-prefixed calls of the interface go
        /// through it too.
        /// </summary>
        public ClientHealthBackInfo StartAHealth(ClientHealthInfo healthInfo)
        {
            return StartHealth(healthInfo);
        }

        public ClientHealthBackInfo OnAHealth(ClientHealthInfo healthInfo)
        {
            return OnHealth(healthInfo);
        }

        public ClientHealthBackInfo EndAHealth(ClientHealthInfo healthInfo)
        {
            return EndHealth(healthInfo);
        }

        /// <summary>
        /// The verify service takes no dongle information.
        /// </summary>
        public void UploadDogInfo(ClientDogInfo infos)
        {
            throw new NotSupportedException("UploadDogInfo");
        }

        /// <summary>
        /// 获取激活网络配置
        /// </summary>
        public ClientActivateConfig GetActivateConfig()
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            ActivateConfig response = ClientVerifyServiceFactory.GetActivateConfig();
            // The reply is used without a null check. Heartbeat and retry times pass through
            // unchanged, in whatever unit the service sends.
            ClientActivateConfig result = new ClientActivateConfig
            {
                IsEnable = response.IsEnable,
                HeartBeatTime = response.HeartBeatTime,
                RetryTime = response.RetryTime
            };
            return result;
        }

        /// <summary>
        /// Copies the sessions to take offline item by item into the service's list, which must
        /// already exist on a new OnlineManageInfo. An empty list sends none.
        /// </summary>
        private OnlineManageInfo GetOnlineManageInfo(ClientOnlineManage o)
        {
            BriraLin.ExterenalService.Core.OnlineManageInfo result = new BriraLin.ExterenalService.Core.OnlineManageInfo
            {
                SerialNumber = o.SerialNumber,
                Token = o.Token
            };
            foreach (string item in o.NeedToOfflinesList)
            {
                result.NeedToOfflinesList.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Sends the user's offline choice together with the serial number and token. Nothing is
        /// returned to the caller.
        /// </summary>
        public void UserChoice(ClientOnlineManage clientOnlineManage)
        {
            ClientVerifyServiceFactory = new ExternalServiceClient();
            ClientVerifyServiceFactory.UserChoice(GetOnlineManageInfo(clientOnlineManage));
        }
        #endregion
    }
}
