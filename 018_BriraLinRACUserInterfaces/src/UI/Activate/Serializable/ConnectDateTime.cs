/*
 * Wraps one date-time value, kept as a string, for serialization as a single XML element.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Serializable
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class ConnectDateTime
    {
        public ConnectDateTime()
        {
        }

        [XmlElement("DateTimeContent")]
        public string DateTimeContent { get; set; }
    }
}
