using BriraLin.RAC.ExtensionService.Impl.Config;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Collections.Generic;
using BriraLin.ExterenalService.Core;
using System.ServiceModel.Channels;

namespace BriraLin.RAC.ExtensionService.Impl.FactoryPool
{
    /// <summary>
    /// XmlSerializer needs these XmlInclude attributes to write and read the derived types held in
    /// ConfigData.ServiceConfigDatas. Any new subclass must be added here, or serializing a list
    /// that contains it fails.
    /// </summary>
    [XmlInclude(typeof(VerifyServiceConfigData))]
    [XmlInclude(typeof(UserBehaviorServiceConfigData))]
    [XmlType]
    public class ServiceConfigDataBase
    {
        /// <summary>
        /// must add because our security mode is custom; 
        /// "customBinding" exemple:<customBinding> <binding name="HttpBasicHttpsBasicHttpBinding_IVerifyService" openTimeout="00:01:00" closeTimeout="00:01:00" receiveTimeout="90:00:00" maxBufferPoolSize="20000" maxReceivedMessageSize="2000000000"> 
        /// <security><requireSecurityProtocol enabled="true"/><transportUpgrade>
        /// <authenticationScheme> <add scheme="Basic"/></authenticationScheme> 
        /// </transportUpgrade></security>
        /// </binding> </customBinding> 
        /// </summary>
        public string Binding_Name { get; set; }
        /// <summary>
        /// Timeouts are kept as strings in the config's "hh:mm:ss" form, for example "00:01:00",
        /// and need parsing before they are applied to a binding.
        /// </summary>
        public string Binding_CloseTimeout { get; set; }
        public string Binding_OpenTimeout { get; set; }
        public string Binding_ReceiveTimeout { get; set; }
        /// <summary>
        /// The maximum amount of buffer space for the buffer manager.
        /// </summary>
        public long Binding_MaxBufferPoolSize { get; set; }
        /// <summary>
        /// This is a long, so sizes such as 2000000000 from the sample binding fit. That value is
        /// still below Int32.MaxValue.
        /// </summary>
        public long Binding_MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// must add because our security mode is custom; 
        /// <allowCookies>true</allowCookies> <maxBufferSize>20000</maxBufferSize> <maxReceivedMessageSize>2000000000</maxReceivedMessageSize> 
        ///<security mode="Transport">
        ///<transport clientCredentialType="Basic"/></security> 
        ///</basicHttpBinding>
        /// </summary>
        public SecurityMode Security_SecurityMode { get; set; }
        /// <summary>
        /// These enum-typed properties serialize by member name. A config holding an unknown name
        /// fails to deserialize.
        /// </summary>
        public HttpClientCredentialType Security_Transport_ClientCredentialType { get; set; }
        public HttpProxyCredentialType Security_Transport_ProxyCredentialType { get; set; }
        /// <summary>
        /// it can be null
        /// </summary>
        public string Security_Transport_Realm { get; set; }
        /// <summary>
        /// (for SSL/TLS) needed for sending UserName and Password
        /// </summary>
        public MessageCredentialType Security_Message_ClientCredentialType { get; set; }
        public string EndPoint_Name { get; set; }
        /// <summary>
        /// address="https://service-cloud.api.example:443/VerifyService.svc" binding="customBinding" bindingConfiguration="HttpBasicHttpsBasicHttpBinding_IVerifyService" contract="BriraLin.ExterenalService.Core.IVerifyService" name="HttpBasicHttpsBasicHttpBinding_IVerifyService"
        /// </summary>
        public string EndPoint_Address { get; set; }
    }

    /// <summary>
    /// This type has no members of its own. It exists so the serialized element names its service
    /// type through the XmlInclude on the base class.
    /// </summary>
    [XmlType]
    public class VerifyServiceConfigData : ServiceConfigDataBase
    {

    }
    [XmlType]
    /// <summary>
    /// <customBinding> <binding name="CustomSecurityProtocolMessageEncodingNetTcpBinding_IUserBehaviorsService" closeTimeout="00:01:00" openTimeout="00:01:00" receiveTimeout="90:00:00" sendTimeout="00:01:00">
    /// <cssEncoding maxDepth="32" maxStringContentLength="8192" maxArrayLength="16384"   maxBytesPerRead="4096" maxNameTableCharCount="16384" />
    /// <wsMessageEncoding messageVersion="Default" maxReadPoolSize="64" maxWritePoolSize="16"/>
    /// <tcpTransport transferMode="StreamedResponse" maxPendingAccepts="2" maxPendingConnections="100" connectionBufferSize="10240" 
    /// maxBufferPoolSize="20000" maxReceivedMessageSize="2000000000" channelInitializationTimeout="00:00:30"  maxOutputDelay="00:00:00.2000000"  connectionPoolSize="8" />
    /// </binding>
    /// </customBinding>
    /// </summary>
    public class UserBehaviorServiceConfigData : ServiceConfigDataBase
    {
        /// <summary>
        /// Send timeout sits only on the user-behaviour data, which covers the sample binding that
        /// declares sendTimeout. The base class has no such field.
        /// </summary>
        public string Binding_SendTimeout { get; set; }
        /// <summary>
        /// The message encoding settings apply only to the user-behaviour binding.
        /// </summary>
        public WSMessageEncoding Binding_WSMessageEncoding { get; set; }
        /// <summary>
        /// cssEncoding maxDepth="32" 
        /// </summary>
        public int ReadQuotas_MaxDepth { get; set; }
        /// <summary>
        /// The read quotas mirror the encoder quota attributes in the sample above. Each is an int,
        /// so values are limited to Int32.MaxValue.
        /// </summary>
        public int ReadQuotas_MaxStringContentLength { get; set; }
        public int ReadQuotas_MaxArrayLength { get; set; }
        public int ReadQuotas_MaxBytesPerRead { get; set; }
        public int ReadQuotas_MaxNameTableCharCount { get; set; }
    }


    [XmlType]
    public class ConfigData
    {

        /// <summary>
        /// This list holds base-typed entries. The concrete type of each entry is recovered on
        /// deserialization through the XmlInclude list.
        /// </summary>
        public List<ServiceConfigDataBase> ServiceConfigDatas { get; set; }
    }

}
