/*
 * WCF service contract covering several kinds of request. These are server time and a connectivity
 * call, account lookup, and login and trial-registration requests keyed by a register code. The
 * rest are version and run-limit queries, activation config, three health calls, and recording a
 * user choice. Each method is a separate OperationContract, so a client proxy can call any of them
 * on its own; the contract fixes no call order.
 */
using System;
using BriraLin.ExterenalService.Core.DataContract;

using System.Collections.Generic;
using System.ServiceModel;

namespace BriraLin.ExterenalService.Core
{
    [ServiceContract]
    public interface IVerifyService
    {
        #region 获取身份账户信息
        /// <summary>
        /// Takes no input and returns a DateTime; the contract does not fix its time zone.
        /// </summary>
        [OperationContract]
        DateTime GetServerTime();

        /// <summary>
        /// Takes and returns nothing, yet without IsOneWay it is still request-reply, so a client
        /// learns of a failure through a WCF fault or communication exception.
        /// </summary>
        [OperationContract]
        void Connecting();

        /// <summary>
        /// Looks up an Account from the register code string alone.
        /// </summary>
        [OperationContract]
        Account GetAccountWithNet(string registerCode);

        /// <summary>
        /// 根据用户ID和序列号，发送校验请求，其中兼顾考虑不同操作系统。
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        [OperationContract]
        RequestResult LoginRequest(LoginInfo loginInfo, RequestInfo requestInfo, string registerCode);

        /// <summary>
        /// 请求试用
        /// </summary>
        /// <param name="registerInfo"></param>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        [OperationContract]
        RequestResult RegisterRequest(RegisterInfo registerInfo, RequestInfo requestInfo, string registerCode);

        /// <summary>
        /// Returns the same RequestResult type as the login and register requests, and takes two
        /// string lists along with the register code and password.
        /// </summary>
        [OperationContract]
        RequestResult BindingRules(string registerCode, string password, List<string> qds, List<string> des);

        /// <summary>
        /// Gives only a bool for the register code, with no detail on why a call returned false.
        /// </summary>
        [OperationContract]
        bool RePostEmail(string registerCode);
        #endregion

        /// <summary>
        /// Parameterless form; the two By-methods below narrow the VersionInfo by partner code and
        /// year, or by serial number and client version.
        /// </summary>
        [OperationContract]
        VersionInfo GetVersionInfo();

        /// <summary>
        /// This and the next method both return a bare DateTime and take no input.
        /// </summary>
        [OperationContract]
        DateTime GetFreeMinDateTime();

        [OperationContract]
        DateTime GetPublicMinDateTime();

        /// <summary>
        /// 根据partnerCode返回VersionInfo
        /// </summary>
        /// <param name="partnerCode">partner的id</param>
        /// <returns></returns>
        [OperationContract]
        VersionInfo GetVersionInfoByCode(string partnerCode, int year);

        /// <summary>
        /// 根据序列号返回VersionInfo
        /// </summary>
        /// <param name="serialNumber">序列号</param>
        /// <param name="clientVersionInfo">客户端的版本号</param>
        /// <returns></returns>
        [OperationContract]
        VersionInfo GetVersionInfoBySerialNumber(string serialNumber, ClientVersion clientVersionInfo);


        /// <summary>
        /// Same LimitResult query as the serial-number variant below, but without a serial number.
        /// </summary>
        [OperationContract]
        LimitResult GetLimitResult(ClientVersion clientVersionInfo);

        [OperationContract]
        LimitResult GetLimitResultBySerialNumber(string serialNumber, ClientVersion clientVersionInfo);


        /// <summary>
        /// Returns the ActivateConfig without any client input.
        /// </summary>
        [OperationContract]
        ActivateConfig GetActivateConfig();

        /// <summary>
        /// StartHealth, OnHealth and EndHealth share one signature, taking a HealthInfo and
        /// returning a HealthBackInfo.
        /// </summary>
        [OperationContract]
        HealthBackInfo StartHealth(HealthInfo healthInfo);

        [OperationContract]
        HealthBackInfo OnHealth(HealthInfo healthInfo);

        [OperationContract]
        HealthBackInfo EndHealth(HealthInfo healthInfo);

        /// <summary>
        /// Void without IsOneWay, so the client still waits for the server's reply.
        /// </summary>
        [OperationContract]
        void UserChoice(OnlineManageInfo onlineManageInfo);
    }
}
