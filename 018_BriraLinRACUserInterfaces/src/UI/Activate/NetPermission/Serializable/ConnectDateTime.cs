/*
 * XML-serializable wrapper that keeps one date-time value as a string in DateTimeContent.
 */
using System;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Serializable
{
    [Serializable]
    public class ConnectDateTime
    {
        [XmlElement("DateTimeContent")]
        public string DateTimeContent { get; set; }
    }
}
