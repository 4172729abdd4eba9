/*
 * XML-serializable settings that describe one WCF binding and endpoint per service. The base type
 * carries the shared binding timeouts, size limits, security options and endpoint name and
 * address. The verify variant adds nothing, while the user-behavior variant adds a send timeout,
 * message encoding and reader quota limits. ConfigData holds a mixed list of these under the base
 * type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using BriraLin.RAC.Core.BriraLinInfo;

namespace BriraLin.RAC.ExtensionService.Impl.FactoryPool
{
    /// <summary>
    /// Without these XmlInclude attributes, XmlSerializer throws when the list holds a derived
    /// instance, because it cannot map the subclass; with them, each entry is written with its type
    /// so it reads back as the right subclass.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(VerifyServiceConfigData))]
    [System.Xml.Serialization.XmlInclude(typeof(UserBehaviorServiceConfigData))]
    [System.Xml.Serialization.XmlType]
    public class ServiceConfigDataBase
    {
        public string Binding_Name { get; set; }
        public string Binding_CloseTimeout { get; set; }
        public string Binding_OpenTimeout { get; set; }
        public string Binding_ReceiveTimeout { get; set; }
        public long Binding_MaxBufferPoolSize { get; set; }
        public long Binding_MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// XmlSerializer writes these enum values by member name, so renaming an enum member breaks
        /// existing XML.
        /// </summary>
        public SecurityMode Security_SecurityMode { get; set; }
        public HttpClientCredentialType Security_Transport_ClientCredentialType { get; set; }
        public HttpProxyCredentialType Security_Transport_ProxyCredentialType { get; set; }
        public string Security_Transport_Realm { get; set; }
        public MessageCredentialType Security_Message_ClientCredentialType { get; set; }

        public string EndPoint_Name { get; set; }
        public string EndPoint_Address { get; set; }
    }

    [System.Xml.Serialization.XmlType]
    public class VerifyServiceConfigData : ServiceConfigDataBase
    {

    }

    [System.Xml.Serialization.XmlType]
    public class UserBehaviorServiceConfigData : ServiceConfigDataBase
    {
        /// <summary>
        /// These settings exist only for the user-behavior service and are absent from verify
        /// entries.
        /// </summary>
        public string Binding_SendTimeout { get; set; }
        public WSMessageEncoding Binding_WSMessageEncoding { get; set; }
        public int ReadQuotas_MaxDepth { get; set; }
        public int ReadQuotas_MaxStringContentLength { get; set; }
        public int ReadQuotas_MaxArrayLength { get; set; }
        public int ReadQuotas_MaxBytesPerRead { get; set; }
        public int ReadQuotas_MaxNameTableCharCount { get; set; }

    }

    [System.Xml.Serialization.XmlType]
    public class ConfigData
    {
        public List<ServiceConfigDataBase> ServiceConfigDatas { get; set; }

        /// <summary>
        /// The constructor gives a non-null empty list so callers can add entries without assigning
        /// it; XmlSerializer also requires this parameterless constructor.
        /// </summary>
        public ConfigData()
        {
            ServiceConfigDatas = new List<ServiceConfigDataBase>();
        }
    }
}
