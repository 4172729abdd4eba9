/*
 * One XML-serializable record pairing a version string with a date-time string, both stored as
 * text elements.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.CheckUpdate
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class IgnoreData
    {
        public IgnoreData()
        {
        }

        [XmlElement("Version")]
        public string Version { get; set; }

        [XmlElement("DateTime")]
        public string DateTime { get; set; }
    }
}
