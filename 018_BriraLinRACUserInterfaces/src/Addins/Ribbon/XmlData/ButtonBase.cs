/*
 * Holds the values that every ribbon button entry shares when read from or written to XML with
 * XmlSerializer. Name is taken from an attribute, and the other values come from child elements
 * named exactly like the properties. Any value missing from the XML stays null, and null values
 * are left out when writing. PushButton, PullDownButton and PullDownPushButton inherit these
 * members.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 用于和ribbon xml映射
    /// </summary>
    [XmlType]
    public class ButtonBase
    {
        private string _name;
        private string _assembly;
        private string _fullClassName;
        private string _description;
        private string _icon;
        private string _largeIcon;
        private string _availabilityClass;
        private string _toolTip;
        private string _toolTipImage;
        private string _contextualHelp;
        /// <summary>
        /// An attribute on the button element, not a child element, so a child element called Name
        /// would not fill it.
        /// </summary>
        [XmlAttribute]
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
        /// The element name comes from the property name, so the XML must say LagerIcon; renaming
        /// the property changes the expected element.
        /// </summary>
        [XmlElement]
        public string LagerIcon { get { return _largeIcon; } set { _largeIcon = value; } }
        /// <summary>
        /// Read from an element named ToopTip, exactly as the property is spelled.
        /// </summary>
        [XmlElement]
        public string ToopTip { get { return _toolTip; } set { _toolTip = value; } }
        [XmlElement]
        public string ToolTipImage { get { return _toolTipImage; } set { _toolTipImage = value; } }
        [XmlElement]
        public string ContextualHelp { get { return _contextualHelp; } set { _contextualHelp = value; } }
    }
}
