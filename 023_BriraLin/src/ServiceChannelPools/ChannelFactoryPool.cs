/*
 * Keeps shared pools of WCF channel factories for the verify and user-behavior services, and
 * points their endpoint addresses at URLs taken from a partner record fetched from PartnerService.
 * The public getters fetch the partner and rewrite each factory's address in place by swapping the
 * placeholder host and dropping explicit ports, then return a new list holding the same factory
 * objects. The private selectors walk a pool to find a usable factory. One does this with a login
 * request over a DialogHelpPort; the other opens a channel with the given credentials and compares
 * the server version with the configured minimum. Because the pools are static and changed in
 * place, address and credential changes carry over to every later caller.
 */
using ActivateClient;
using BriraLin.ExterenalService.Core;
using BriraLin.RAC.Core.Service;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System;
using System.Management;
using System.Linq;
using System.Configuration;
using System.ServiceModel.Configuration;
using BriraLin.RAC.ExtensionService.Impl.Config;
using BriraLin.RAC.ExtensionService.Impl.FactoryPool;
using BriraLin.RAC.Core.Diagnostics;
using System.Threading;
namespace ServiceChannelPools
{
    class ChannelFactoryPool
    {
        static bool isInitialized = false;
        /// <summary>
        /// Order matters: the first two factories are built from bindings alone and are never
        /// readdressed, because GetVerifyChannelFactories skips them; GetVerifyClientFactory
        /// indexes this list by attempt number.
        /// </summary>
        static IList<ChannelFactory<IVerifyService>> verifyFactories;
        /// <summary>
        /// GetUserBehaviorFac tries these in list order, so the Default-mode factory is offered
        /// before the Verify-mode one.
        /// </summary>
        static IList<ChannelFactory<IUserBehaviorsService>> userBehaviorFactories;
        static string ServiceBaseAddress { get { return PartnerService.ServiceEndpointAddress.Replace("/PartnerService.svc", ""); } }
        #region Activate Service

        /// <summary>
        /// Runs once before first use of the class; each configuration-based factory opens the
        /// mapped exe configuration file itself.
        /// </summary>
        static ChannelFactoryPool()
        {
            verifyFactories = new List<ChannelFactory<IVerifyService>>()
            {
                {new ChannelFactory<IVerifyService>(new BasicHttpBinding(BasicHttpSecurityMode.Transport))},
                {new ChannelFactory<IVerifyService>(new BasicHttpBinding(BasicHttpSecurityMode.None))},
                {new ConfigurationChannelFactory<IVerifyService>("HttpBasicHttpsBasicHttpBinding_IVerifyService", ConfigurationManager.OpenMappedExeConfiguration(BriraLin.RAC.ExtensionService.Impl.Config.CilentConfig.Instance.ExeConfigurationFileMap, ConfigurationUserLevel.None), null)},
                {new ConfigurationChannelFactory<IVerifyService>("HttpBasicHttpBasicHttpBinding_IVerifyService", ConfigurationManager.OpenMappedExeConfiguration(BriraLin.RAC.ExtensionService.Impl.Config.CilentConfig.Instance.ExeConfigurationFileMap, ConfigurationUserLevel.None), null)},
                {new CustomSecuritiyChannelFactory<IVerifyService>(new CustomBasicHttpBinding(CustomSecurityMode.Verify))},
            };
            userBehaviorFactories = new List<ChannelFactory<IUserBehaviorsService>>()
            {
                {new CustomSecuritiyChannelFactory<IUserBehaviorsService>(new CustomBasicHttpBinding(CustomSecurityMode.Default))},
                {new CustomSecuritiyChannelFactory<IUserBehaviorsService>(new CustomBasicHttpBinding(CustomSecurityMode.Verify))},
            };
        }

        public static ActivateClient.Partner GetPartner()
        {
            int attempt = 0;
            int start = 0;
            int retries = 1;
            Partner partner = null;
            // With start 0 and retries 1 the loop runs exactly once, so AcquirePartner is called
            // once and a null result is returned as is.
            while (attempt < start + retries && partner == null)
            {
                partner = PartnerService.AcquirePartner();
                // The one-second pause happens even after success, so every call to GetPartner
                // costs at least a second.
                Thread.Sleep(1000);
                attempt++;
            }
            return partner;
        }

        /// <exception cref="System.Exception">Exception thrown </exception>
        public static List<ChannelFactory<IVerifyService>> GetVerifyChannelFactories()
        {
            Partner partner = null;
            try
            {
                partner = GetPartner();
                // Only the third to fifth factories are readdressed.
                foreach (ChannelFactory<IVerifyService> factory in verifyFactories.Skip(2))
                {
                    EndpointAddress address = factory.Endpoint.Address;
                    string addressText = address.ToString();
                    address = new EndpointAddress(addressText.Replace("service-cloud.api.example:443", partner.ServicesUrl).Replace(":443/VerifyService.svc", "/VerifyService.svc").Replace(":808/VerifyService.svc", "/VerifyService.svc"));
                    factory.Endpoint.Address = address;
                }
            }
            catch (Exception ex)
            {
                RuntimeLogging.RecordError("Acquire Partner failed!The Activate Service maybe not available,recheck it!", ex);
                // A null partner surfaces here as an exception from the loop; it is logged and
                // rethrown as a plain Exception carrying only the message.
                throw new System.Exception(ex.Message);
            }
            // The list is new, but the factories in it are the shared pool instances.
            return verifyFactories.ToList<ChannelFactory<IVerifyService>>();
        }

        /// <exception cref="System.Exception">Exception thrown </exception>
        public static List<ChannelFactory<IUserBehaviorsService>> GetUserBehaviorChannelFactories()
        {
            Partner partner = null;
            try
            {
                partner = GetPartner();
                foreach (ChannelFactory<IUserBehaviorsService> factory in userBehaviorFactories)
                {
                    EndpointAddress address = factory.Endpoint.Address;
                    string addressText = address.ToString();
                    addressText = addressText.Replace("service-cloud.api.example:443", partner.DataUrl).Replace(":443/UserBehaviorsService.svc", "/UserBehaviorsService.svc").Replace(":810/UserBehaviorsService.svc", "/UserBehaviorsService.svc");
                    // When the partner has no DataUrl, the rewritten text is discarded and
                    // "netTcpLoc" is appended directly to ServiceBaseAddress.
                    if (string.IsNullOrEmpty(partner.DataUrl))
                        addressText = string.Format("{0}netTcpLoc", ServiceBaseAddress);
                    address = new EndpointAddress(addressText);
                    factory.Endpoint.Address = address;
                }
            }
            catch (Exception ex)
            {
                // The caught exception is not passed to the log here; only the message survives,
                // in the rethrown exception.
                RuntimeLogging.RecordError("Acquire Partner failed!The Activate Service maybe not available,recheck it!", null);
                throw new System.Exception(ex.Message);
            }
            return userBehaviorFactories.ToList<ChannelFactory<IUserBehaviorsService>>();
        }

        /// <summary>
        /// Needs a string array with at least three entries, all sent with the login request.
        /// Addresses are not refreshed here, so a factory keeps whatever address was last assigned
        /// to it. Throws if every factory is faulted or refused.
        /// </summary>
        private static ChannelFactory<IUserBehaviorsService> GetUserBehaviorFac(object args)
        {
            string[] credentials = args as string[];
            if (credentials == null || !credentials.Any())
                throw new System.ApplicationException();

            DialogHelpPort port;
            ChannelFactory<IUserBehaviorsService> selected = null;
            foreach (var factory in userBehaviorFactories)
            {
                if (factory.State == CommunicationState.Faulted)
                {
                    RuntimeLogging.RecordError("IUserBehaviorsService factory in Fault state and failed to use it!");
                    continue;
                }
                port = new DialogHelpPort(factory.Endpoint.Address, NetTcpEndpoint.BinaryMessageVersion);
                string reply = port.Send("loginDialogmemberThreadRequst", credentials[0], credentials[1], credentials[2]);
                // Only the reply's prefix decides acceptance; the first factory answering "true"
                // wins.
                bool accepted = reply.StartsWith("true");
                if (accepted)
                {
                    selected = factory;
                    break;
                }
            }
            if (selected == null)
                throw new System.Exception("Failed to use IUserBehaviorsService");
            return selected;
        }

        /// <exception cref="System.Exception">Exception thrown </exception>
        private static ChannelFactory<IVerifyService> GetVerifyClientFactory(object args)
        {
            // Needs at least a user name and password in the first two entries.
            string[] credentials = args as string[];
            if (credentials == null)
                throw new System.ApplicationException();
            int attempt = 0;
            int maxAttempts = 4;
            ChannelFactory<IVerifyService> selected = null;
            // Four attempts over five factories means indices 0 to 3 are tried and index 4 is
            // never reached.
            while (maxAttempts > attempt)
            {
                // Each pass calls GetVerifyChannelFactories, which fetches the partner again and
                // readdresses the pool. An exception thrown there is outside the try below and
                // propagates to the caller.
                int index = attempt % GetVerifyChannelFactories().Count;
                ChannelFactory<IVerifyService> factory = verifyFactories[index];

                if (factory.State == CommunicationState.Faulted)
                {
                    RuntimeLogging.RecordError("IVerifyService factory in Fault state and failed to call the method!");
                    attempt++;
                    continue;
                }
                try
                {
                    // Credentials are written onto the shared factory, so they stay set for later
                    // users of it.
                    factory.Credentials.UserName.UserName = credentials[0];
                    factory.Credentials.UserName.Password = credentials[1];
                    IVerifyService channel = factory.CreateChannel();
                    int serverVersion = channel.GetServerVersion();
                    // If the configured minimum is 3 and the server reports 2, the factory is
                    // logged and skipped. A non-numeric setting makes Int32.Parse throw, which the
                    // catch counts as a failed attempt.
                    if (serverVersion >= Int32.Parse(BriraLinConfigData.Instance.ServerVersion))
                        selected = factory;
                    else
                    {
                        RuntimeLogging.RecordError(string.Format("Server version is:{0},current version should be equal or bigger!", serverVersion));
                        attempt++;
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLogging.RecordError(string.Format("IVerifyService factory in state :{0} and failed to call the method!", factory.State.ToString()), ex);
                    attempt++;
                    continue;
                }

                // Reached only after a factory passes the version check; every failure path
                // continues to the next attempt.
                break;
            }
            if (selected == null)
                throw new Exception("Failed to pass the verification!");

            return selected;
        }

        #endregion
    }
}
