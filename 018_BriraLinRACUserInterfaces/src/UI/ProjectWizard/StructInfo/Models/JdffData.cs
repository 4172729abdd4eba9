/*
 * Maps one joint-method entry to four XML attributes. Components, layers, jdff and types are each
 * held as a single string, not as lists.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models
{
    public class JdffData
    {
        [XmlAttribute("components")]
        public string Components { get; set; }

        [XmlAttribute("layers")]
        public string Layers { get; set; }

        [XmlAttribute("jdff")]
        public string Jdff { get; set; }

        [XmlAttribute("types")]
        public string Types { get; set; }
    }
}
