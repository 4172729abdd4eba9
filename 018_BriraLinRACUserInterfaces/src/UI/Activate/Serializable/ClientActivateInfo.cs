/*
 * Serializable pair of a register code and an activate code, each written as an XML element of the
 * same name.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Serializable
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class ClientActivateInfo
    {
        public ClientActivateInfo()
        {
        }

        [XmlElement("RegisterCode")]
        public string RegisterCode { get; set; }

        [XmlElement("ActivateCode")]
        public string ActivateCode { get; set; }
    }
}
