/*
 * Client-side proxy for the verify service: each IVerifyService operation is forwarded to a new
 * channel obtained from the base host's channel factory, one channel per call. Every method wraps
 * the remote call in a try/catch that hands any exception to the base class's HandleException. If
 * control then returns, the method yields a fallback instead of a result: null for objects, false
 * for RePostEmail, and DateTime.MaxValue for the three time queries. Callers must therefore treat
 * these fallbacks as possible failure markers, and the two void operations give no return-value
 * sign of failure at all.
 */
namespace VerifyServiceProxies
{
    using BriraLin.ExterenalService.Core;
    using ServiceChannels;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using DataContract = BriraLin.ExterenalService.Core.DataContract;

    /// <summary>
    /// Implements IVerifyService itself, so code holding the interface can use this proxy in place
    /// of the remote service; the base class, keyed to the same interface, supplies the channel
    /// factory and the error handling.
    /// </summary>
    internal class ExternalServiceClient : ServiceChannelHost<IVerifyService>, IVerifyService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Connecting()
        {
            // With no return value, a failed call is visible only through what HandleException
            // does with the exception.
            try
            {
                this.GetChannelFactory().CreateChannel().Connecting();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Account GetAccountWithNet(string requestId)
        {
            // Starts as null so that a caught exception leaves the method returning null; every
            // reference-returning method below follows the same pattern.
            Account account = null;
            try
            {
                // The requestId is passed through unchanged, and the channel is created fresh for
                // this call rather than reused.
                account = this.GetChannelFactory().CreateChannel().GetAccountWithNet(requestId);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return account;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.RequestResult LoginRequest(DataContract.LoginInfo loginInfo, DataContract.RequestInfo requestInfo, string requestid)
        {
            DataContract.RequestResult result = null;
            try
            {
                // LoginRequest and RegisterRequest share this shape: the data contracts and
                // request id go to the service as given, and a null result may mean either that
                // the call threw or that the service returned null.
                result = this.GetChannelFactory().CreateChannel().LoginRequest(loginInfo, requestInfo, requestid);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.RequestResult RegisterRequest(DataContract.RegisterInfo registerInfo, DataContract.RequestInfo requestInfo, string requestid)
        {
            DataContract.RequestResult result = null;
            try
            {
                result = this.GetChannelFactory().CreateChannel().RegisterRequest(registerInfo, requestInfo, requestid);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RePostEmail(string email)
        {
            // false is the fallback, so a failed call cannot be told apart from the service
            // answering false.
            bool flag = false;
            try
            {
                flag = this.GetChannelFactory().CreateChannel().RePostEmail(email);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.VersionInfo GetVersionInfo()
        {
            DataContract.VersionInfo info = null;
            try
            {
                info = this.GetChannelFactory().CreateChannel().GetVersionInfo();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.VersionInfo GetVersionInfoByCode(string Code, int version)
        {
            DataContract.VersionInfo info = null;
            try
            {
                // Code and version are forwarded unchanged; no null or range checks are done on
                // this side.
                info = this.GetChannelFactory().CreateChannel().GetVersionInfoByCode(Code, version);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.VersionInfo GetVersionInfoBySerialNumber(string serialNumber, DataContract.ClientVersion clientverion)
        {
            DataContract.VersionInfo info = null;
            try
            {
                info = this.GetChannelFactory().CreateChannel().GetVersionInfoBySerialNumber(serialNumber, clientverion);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.LimitResult GetLimitResult(DataContract.ClientVersion clientVersion)
        {
            DataContract.LimitResult result = null;
            try
            {
                result = this.GetChannelFactory().CreateChannel().GetLimitResult(clientVersion);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.LimitResult GetLimitResultBySerialNumber(string serialNumber, DataContract.ClientVersion clientVersion)
        {
            DataContract.LimitResult result = null;
            try
            {
                result = this.GetChannelFactory().CreateChannel().GetLimitResultBySerialNumber(serialNumber, clientVersion);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetServerTime()
        {
            // DateTime.MaxValue is the failure fallback and is later than any real timestamp, so
            // after a failed call a check such as serverTime < deadline comes out false.
            DateTime time = DateTime.MaxValue;
            try
            {
                time = this.GetChannelFactory().CreateChannel().GetServerTime();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetFreeMinDateTime()
        {
            // Same MaxValue fallback as GetServerTime: if the call fails, a test such as now >=
            // GetFreeMinDateTime() comes out false, because no real time reaches that minimum.
            DateTime time = DateTime.MaxValue;
            try
            {
                time = this.GetChannelFactory().CreateChannel().GetFreeMinDateTime();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetPublicMinDateTime()
        {
            // Same MaxValue fallback and comparison effect as the two time methods above.
            DateTime time = DateTime.MaxValue;
            try
            {
                time = this.GetChannelFactory().CreateChannel().GetPublicMinDateTime();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataContract.RequestResult BindingRules(string licenseSerialNumber, string installRoot, List<string> MachineCode, List<string> ecologyInfo)
        {
            DataContract.RequestResult result = null;
            try
            {
                // The serial number, install root and both lists are forwarded as given; this
                // method does not filter them or check them for null or emptiness.
                result = this.GetChannelFactory().CreateChannel().BindingRules(licenseSerialNumber, installRoot, MachineCode, ecologyInfo);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActivateConfig GetActivateConfig()
        {
            // A null config is returned both when the call throws and when the service itself
            // returns null.
            ActivateConfig config = null;
            try
            {
                config = this.GetChannelFactory().CreateChannel().GetActivateConfig();
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return config;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HealthBackInfo OnHealth(HealthInfo health)
        {
            // OnHealth, StartHealth and EndHealth all take a HealthInfo and return a
            // HealthBackInfo, each through its own channel; nothing here enforces that StartHealth
            // runs before OnHealth or EndHealth.
            HealthBackInfo info = null;
            try
            {
                info = this.GetChannelFactory().CreateChannel().OnHealth(health);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HealthBackInfo StartHealth(HealthInfo health)
        {
            HealthBackInfo info = null;
            try
            {
                info = this.GetChannelFactory().CreateChannel().StartHealth(health);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HealthBackInfo EndHealth(HealthInfo health)
        {
            HealthBackInfo info = null;
            try
            {
                info = this.GetChannelFactory().CreateChannel().EndHealth(health);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UserChoice(OnlineManageInfo OMInfo)
        {
            // As with Connecting, a failure here surfaces only through HandleException, since
            // there is no return value to check.
            try
            {
                this.GetChannelFactory().CreateChannel().UserChoice(OMInfo);
            }
            catch (Exception exception)
            {
                this.HandleException(exception);
            }
        }
    }
}
