/*
 * Describes the shape of a report category XML file for XmlSerializer: a root with repeated
 * Category elements, each holding nested Category elements and Report elements, so categories can
 * nest to any depth.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.Report.XmlDatas {
    [XmlType]
    public class ReportCategoryConfig {
        [XmlElement("Category")]
        public List<Category> Categories { get; set; }
    }

    [XmlType]
    public class Category {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement("Category")]
        public List<Category> Children { get; set; }
        [XmlElement("Report")]
        public List<ReportInfo> Reports { get; set; }
    }

    [XmlType]
    public class ReportInfo {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement]
        public ReportType Type { get; set; }
        [XmlElement]
        public string Title { get; set; }
        [XmlElement]
        public ReportPattern Pattern { get; set; }
        /// <summary>
        /// Not read or written by the serializer, so it stays null after deserialization until code
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        public string Directory { get; set; }
    }
}
