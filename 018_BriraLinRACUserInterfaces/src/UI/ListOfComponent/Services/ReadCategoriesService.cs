/*
 * Maps an XML ComparsionTable root whose repeated Category children become a list. The two root
 * classes bind the same element names and differ only in item type.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Services
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class DefaultFamilyType1
    {
        [XmlAttribute("BimCategory")]
        public string BimCategory { get; set; }

        /// <summary>
        /// Read by XmlSerializer as an xsd boolean, so the attribute text must parse as one.
        /// </summary>
        [XmlAttribute("LinkRevit")]
        public bool LinkRevit { get; set; }

        [XmlAttribute("RevitType")]
        public RevitType RevitType { get; set; }
    }

    [XmlRoot("ComparsionTable", IsNullable = false)]
    public class CategoryComparsionTable1
    {
        /// <summary>
        /// Without a wrapping element name, each Category sits directly under the root element.
        /// </summary>
        [XmlElement(ElementName = "Category", IsNullable = false)]
        public List<DefaultFamilyType1> DefaultFamilyTypes { get; set; }
    }

    [XmlRoot("ComparsionTable", IsNullable = false)]
    public class CategoryComparsionTable
    {
        [XmlElement( ElementName = "Category", IsNullable = false )]
        public List<DefaultFamilyType> DefaultFamilyTypes { get; set; }
    }
}
