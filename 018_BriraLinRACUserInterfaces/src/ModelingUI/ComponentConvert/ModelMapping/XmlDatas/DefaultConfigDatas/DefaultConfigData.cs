/*
 * Defines the shape of the XML default mapping configuration. The root holds one entry per
 * built-in category, and each entry lists construct items that pair a construct name with a
 * component type and a construct type id. XmlSerializer writes the marked properties as attributes
 * and the lists as child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas
{
    [XmlType]
    public class DefaultMappingConfig
    {
        public List<DefaultMappingItemConfig> MappingConfigs { get; set; }
    }

    [XmlType]
    public class DefaultMappingItemConfig
    {
        /// <summary>
        /// The enum is written as an attribute using its member name.
        /// </summary>
        [XmlAttribute]
        public RvtWrapper.Core.DB.BuiltInCategory BuiltInCategory { get; set; }

        public List<ConstructItem> ConstructItems { get; set; }

        /// <summary>
        /// The entry's id: the category it maps (one entry per category).
        /// </summary>
        [XmlIgnore]
        public RvtWrapper.Core.DB.BuiltInCategory id
        {
            // Marked XmlIgnore and read-only, so it is never serialized and always mirrors
            // BuiltInCategory.
            get { return BuiltInCategory; }
        }
    }

    [XmlType]
    public class ConstructItem
    {
        [XmlAttribute]
        public string ConstructName { get; set; }

        [XmlAttribute]
        public Core.DB.Component.Types.ComponentType ComponentId { get; set; }

        [XmlAttribute]
        public Core.DB.Component.Types.ConstructTypeID ConstructTypeId { get; set; }
    }
}
