/*
 * Filled by XmlSerializer from a Module node, with Type read from an attribute and the other seven
 * values from child elements named after the properties. Any value absent from the node stays
 * null. Unlike ButtonBase, Name here is an element.
 */
#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 用于映射RAC.addin文件中Module节点的类
    /// </summary>
    [XmlType]
    public class Module
    {
        private string _type;
        private string _name;
        private string _assembly;
        private string _fullClassName;
        private string _description;
        private string _icon;
        private string _controlHelp;
        private string _availabilityClass;

        /// <summary>
        /// The attribute is named explicitly, so renaming the property keeps the XML attribute
        /// "Type".
        /// </summary>
        [XmlAttribute("Type")]
        public string Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// Read from a child element, so a Name attribute on the Module node would not set it.
        /// </summary>
        [XmlElement]
        public string Name { get { return _name; } set { _name = value; } }
        [XmlElement]
        public string Assembly { get { return _assembly; } set { _assembly = value; } }
        [XmlElement]
        public string FullClassName { get { return _fullClassName; } set { _fullClassName = value; } }
        [XmlElement]
        public string Description { get { return _description; } set { _description = value; } }
        [XmlElement]
        public string AvailabilityClass { get { return _availabilityClass; } set { _availabilityClass = value; } }
        [XmlElement]
        public string Icon { get { return _icon; } set { _icon = value; } }
        /// <summary>
        /// The element is ControlHelp, not ContextualHelp as on buttons.
        /// </summary>
        [XmlElement]
        public string ControlHelp { get { return _controlHelp; } set { _controlHelp = value; } }
    }
}
