/*
 * XML-serializable pair of a register code and an activate code, stored as strings under elements
 * of the same names.
 */
using System;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Serializable
{
    [Serializable]
    public class ClientActivateInfo
    {
        [XmlElement("RegisterCode")]
        public string RegisterCode { get; set; }

        [XmlElement("ActivateCode")]
        public string ActivateCode { get; set; }
    }
}
