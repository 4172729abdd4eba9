/*
 * XML-serializable record of a version and a date-time, both kept as plain strings under elements
 * of the same names.
 */
using BriraLin.RAC.ExtensionService.Core.Data;
using System;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.CheckUpdate
{
    [Serializable]
    public class IgnoreData
    {
        [XmlElement("Version")]
        public string Version { get; set; }

        [XmlElement("DateTime")]
        public string DateTime { get; set; }
    }
}
