/*
 * Builds WCF channel factories for a verify service and a user-behavior service from configuration
 * obtained by decrypting license data. The static constructor runs once, on first use of the
 * class. It initializes the activation client, decrypts the config XML, deserializes it into
 * ConfigData, and turns each verify or user-behavior entry into a ChannelFactory with a
 * WSHttpBinding built from that entry. The two factory lists and the initialSuccess flag are the
 * shared state. The public getters return copies of the lists when initialization finished without
 * an exception, and empty lists otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using BriraLin.RAC.Core;
using BriraLin.Framework;
using BriraLin.ExterenalService.Core;
using BriraLin.ExterenalService;
using System.Xml.Serialization;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Impl.FactoryPool;
using ActivateClient;

namespace ServiceChannels2
{
    internal class ServiceChannelLoader
    {
        /// <summary>
        /// Set true only after every config entry has produced its factory; any exception along the
        /// way leaves it false.
        /// </summary>
        static bool initialSuccess;
        /// <summary>
        /// Filled once by the static constructor and not changed afterwards; callers receive
        /// copies.
        /// </summary>
        static IList<ChannelFactory<IVerifyService>> channelFactoryOfVerifyService;
        static IList<ChannelFactory<IUserBehaviorsService>> channelFactoryOfUserBehaviorService;

        private static string SerialNumber
        {
            get
            {
                return BriraLinSerialNo.BIM5D_Professional;
            }
        }

        static ServiceChannelLoader()
        {
            initialSuccess = false;
            try
            {
                ConfigData configData = null;
                // When activation or decryption fails, GetLicenseInfo returns an empty string.
                // That is not valid XML, so Deserialize throws and control reaches the catch below
                // with initialSuccess still false.
                string xmlText  = GetLicenseInfo();
                using (StringReader sr = new StringReader(xmlText))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ConfigData));
                    configData = xs.Deserialize(sr) as ConfigData;
                }
                channelFactoryOfVerifyService = new List<ChannelFactory<IVerifyService>>();
                channelFactoryOfUserBehaviorService = new List<ChannelFactory<IUserBehaviorsService>>();
                // Each entry is tested against both config types, and entries of neither type are
                // skipped. Each match gets its own factory, so two verify entries give two verify
                // factories.
                foreach (var item in configData.ServiceConfigDatas)
                {
                    var verifyServiceConfig = item as VerifyServiceConfigData;
                    var userServiceConfig = item as UserBehaviorServiceConfigData;
                    if (verifyServiceConfig != null)
                    {
                        var factory = GetVerifyServiceChannelFactory(verifyServiceConfig);
                        channelFactoryOfVerifyService.Add(factory);
                    }
                    else if (userServiceConfig != null)
                    {
                        var factory = GetUserBehaviorServiceChannelFactory(userServiceConfig);
                        channelFactoryOfUserBehaviorService.Add(factory);
                    }
                }
                // If a later entry throws, for example on a malformed timeout in TimeSpan.Parse,
                // earlier factories stay in the lists. The getters ignore them because this line
                // is never reached.
                initialSuccess = true;
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown, so the type initializer does not
                // fail and later calls still reach the getters.
                FrameworkSetting.Logger.Error("FactoryPool 初始化配置文件出错", ex);
                initialSuccess = false;
            }
        }

        private static string GetLicenseInfo()
        {
            string configInfo = string.Empty;
            try
            {
                Partner partner = GetPartner();
                Products product = Products.ArchitectureQuantities;
                ProductVersions version = ProductVersions.Ver2015;
                // Decryption is attempted only when Init reports success; otherwise the empty
                // string set above is returned.
                bool initialize = ActivateClient.ClientActivate.Init(product, version, BriraLin.RAC.Core.CoreSetting.AppFolder, partner);
                if (initialize == true)
                {
                    configInfo = ActivateClient.ClientActivate.Dencrypt(SerialNumber, true);
                }
            }
            catch (Exception ex)
            {
                // Any activation or decryption exception is logged and turned into an empty result
                // instead of propagating into the static constructor.
                configInfo = string.Empty;
                FrameworkSetting.Logger.Error("deal with config info failure!", ex);
            }
            return configInfo;
        }

        public static Partner GetPartner()
        {
            Partner code = Partner.BriraLin;
            Partner defaultCode = Partner.BriraLin;

            // On failure, Enum.TryParse sets code to the enum's default value, so it is reset to
            // the explicit default here; the name match ignores case.
            if (!Enum.TryParse<Partner>(BriraLinInfo.BriraLinInfos.Copyright.PartnerCode, true, out code))
            {
                code = defaultCode;
            }

            return code;
        }


        public static List<ChannelFactory<IVerifyService>> GetVerifyServiceFactories()
        {
            // After a failed initialization, callers get a new empty list rather than null or a
            // partial set.
            if (!initialSuccess)
            {
                return new List<ChannelFactory<IVerifyService>>();
            }

            // ToList returns a new list, so callers can add or remove entries without affecting
            // the cached one; the factory objects themselves are shared.
            return channelFactoryOfVerifyService.ToList();
        }




        public static List<ChannelFactory<IUserBehaviorsService>> GetUserBehaviorServiceFactories()
        {
            if (!initialSuccess)
            {
                return new List<ChannelFactory<IUserBehaviorsService>>();
            }
        
            return channelFactoryOfUserBehaviorService.ToList();
        }

        private static ChannelFactory<IUserBehaviorsService> GetUserBehaviorServiceChannelFactory(UserBehaviorServiceConfigData configData)
        {
            // Every timeout string must parse as a TimeSpan. A FormatException here propagates to
            // the static constructor's catch.
            WSHttpBinding binding = new WSHttpBinding()
            {
                Name = configData.Binding_Name,
                CloseTimeout = TimeSpan.Parse(configData.Binding_CloseTimeout),
                OpenTimeout = TimeSpan.Parse(configData.Binding_OpenTimeout),
                ReceiveTimeout = TimeSpan.Parse(configData.Binding_ReceiveTimeout),
                MaxBufferPoolSize = configData.Binding_MaxBufferPoolSize,
                MaxReceivedMessageSize = configData.Binding_MaxReceivedMessageSize,
                SendTimeout = TimeSpan.Parse(configData.Binding_SendTimeout),
                MessageEncoding = configData.Binding_WSMessageEncoding

            };

            // The security settings are built as a new object and assigned whole, replacing the
            // binding's default security. The message algorithm suite is set to the default rather
            // than read from config.
            WSHttpSecurity security = new WSHttpSecurity();
            security.Mode = configData.Security_SecurityMode;
            HttpTransportSecurity transport = new HttpTransportSecurity();
            transport.ClientCredentialType = configData.Security_Transport_ClientCredentialType;
            transport.ProxyCredentialType = configData.Security_Transport_ProxyCredentialType;
            transport.Realm = configData.Security_Transport_Realm;
            NonDualMessageSecurityOverHttp message = new NonDualMessageSecurityOverHttp();
            message.ClientCredentialType = configData.Security_Message_ClientCredentialType;
            message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
            security.Transport = transport;
            security.Message = message;
            binding.Security = security;

            // Reader quotas limit the depth and sizes of incoming message XML; here each limit
            // comes from this service's config entry.
            System.Xml.XmlDictionaryReaderQuotas readerQuotas = new System.Xml.XmlDictionaryReaderQuotas();
            readerQuotas.MaxDepth = configData.ReadQuotas_MaxDepth;
            readerQuotas.MaxStringContentLength = configData.ReadQuotas_MaxStringContentLength;
            readerQuotas.MaxArrayLength = configData.ReadQuotas_MaxArrayLength;
            readerQuotas.MaxBytesPerRead = configData.ReadQuotas_MaxBytesPerRead;
            readerQuotas.MaxNameTableCharCount = configData.ReadQuotas_MaxNameTableCharCount;

            binding.ReaderQuotas = readerQuotas;

            // The contract is read from the service interface, and the endpoint combines it with
            // the binding and the configured address. The factory is created but not opened here.
            ContractDescription contractDescription = ContractDescription.GetContract(typeof(IUserBehaviorsService));
            ChannelFactory<IUserBehaviorsService> factory = new ChannelFactory<IUserBehaviorsService>(new ServiceEndpoint(contractDescription)
            {
                Name = configData.EndPoint_Name,
                Binding = binding,
                Address = new EndpointAddress(configData.EndPoint_Address)
            });
            return factory;
        }

        private static ChannelFactory<IVerifyService> GetVerifyServiceChannelFactory(VerifyServiceConfigData configData)
        {
            // Builds the same binding and security as the user-behavior factory but sets no
            // message encoding or reader quotas, so those keep WSHttpBinding defaults.
            WSHttpBinding binding = new WSHttpBinding()
            {
                Name = configData.Binding_Name,
                CloseTimeout = TimeSpan.Parse(configData.Binding_CloseTimeout),
                OpenTimeout = TimeSpan.Parse(configData.Binding_OpenTimeout),
                ReceiveTimeout = TimeSpan.Parse(configData.Binding_ReceiveTimeout),
                MaxBufferPoolSize = configData.Binding_MaxBufferPoolSize,
                MaxReceivedMessageSize = configData.Binding_MaxReceivedMessageSize,
            };
            WSHttpSecurity security = new WSHttpSecurity();
            security.Mode = configData.Security_SecurityMode;
            HttpTransportSecurity transport = new HttpTransportSecurity();
            transport.ClientCredentialType = configData.Security_Transport_ClientCredentialType;
            transport.ProxyCredentialType = configData.Security_Transport_ProxyCredentialType;
            transport.Realm = configData.Security_Transport_Realm;
            NonDualMessageSecurityOverHttp message = new NonDualMessageSecurityOverHttp();
            message.ClientCredentialType = configData.Security_Message_ClientCredentialType;
            message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
            security.Transport = transport;
            security.Message = message;
            binding.Security = security;

            // The contract comes from IVerifyService. EndpointAddress throws on an address that is
            // not a valid URI, and the static constructor's catch handles it.
            ContractDescription contractDescription = ContractDescription.GetContract(typeof(IVerifyService));
            ChannelFactory<IVerifyService> factory = new ChannelFactory<IVerifyService>(new ServiceEndpoint(contractDescription)
             {
                 Name = configData.EndPoint_Name,
                 Binding = binding,
                 Address = new EndpointAddress(configData.EndPoint_Address)
             });
            return factory;
        }
    }
}
