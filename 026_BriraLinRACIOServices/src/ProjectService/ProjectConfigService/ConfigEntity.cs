/*
 * Classes that XmlSerializer maps to and from XML, forming two trees. In one, a layer holds
 * components, each component holds definitions, and each definition holds instances. In the other,
 * a result list holds property results, and each result holds its own intermediate results. Scalar
 * values are written as attributes and children as nested elements. Every class has only the
 * implicit public parameterless constructor and read/write properties, which is the shape
 * XmlSerializer needs to build objects while reading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    [XmlType]
    public class ComponentLayer
    {
        Guid id;

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        List<Component> componentItems;

        /// <summary>
        /// The element name is used exactly as written, so changing its spelling changes which
        /// existing XML elements are read back. Each component is a sibling element directly under
        /// the layer, with no wrapper.
        /// </summary>
        [XmlElement("Compoenent")]
        public List<Component> ComponentItems
        {
            get { return componentItems; }
            set { componentItems = value; }
        }
    }


    [XmlType]
    public class Component
    {
        int id;

        /// <summary>
        /// This is an int, whereas the other classes here use Guid ids, so the attribute must hold
        /// a whole number or deserialization fails.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        List<ComponentDefine> componentDefines;

        [XmlElement("ComponentDefine")]
        public List<ComponentDefine> ComponentDefines
        {
            get { return componentDefines; }
            set { componentDefines = value; }
        }
    }

    [XmlType]
    public class ComponentDefine
    {
        Guid id;
        string rvtId;
        List<ComponentInstance> componentInstances;

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Kept as plain text; nothing here parses or checks it.
        /// </summary>
        [XmlAttribute]
        public string RvtId
        {
            get { return rvtId; }
            set { rvtId = value; }
        }

        /// <summary>
        /// Instances are repeated directly inside the definition element, with no wrapper.
        /// </summary>
        [XmlElement("ComponentInstance")]
        public List<ComponentInstance> ComponentInstances
        {
            get { return componentInstances; }
            set { componentInstances = value; }
        }
    }

    [XmlType]
    public class ComponentInstance
    {
        Guid id;
        string rvtId;

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public string RvtId
        {
            get { return rvtId; }
            set { rvtId = value; }
        }
    }

    [XmlType]
    public class PropertyResultList
    {
        Guid id;
        List<PropertyResult> propertyResults;

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Without an XmlElement attribute, the list is written inside a wrapper element named
        /// after this property, not the field. Each item appears as a PropertyResult element.
        /// </summary>
        public List<PropertyResult> ProjectProperties
        {
            get { return propertyResults; }
            set { propertyResults = value; }
        }
    }


    [XmlType]
    public class PropertyResult
    {
        private string _Code;
        private string _Text;
        private double _value;
        private List<InterResult> interRets;

        [XmlAttribute]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        [XmlAttribute]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes the double in culture-invariant form, so a value such as 1.5 keeps
        /// its dot on any locale.
        /// </summary>
        [XmlAttribute]
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Also wrapped, in an InterResults element that holds InterResult items.
        /// </summary>
        public List<InterResult> InterResults
        {
            get
            {
                return interRets;
            }
            set
            {
                interRets = value;
            }
        }
    }

    /// <summary>
    /// Has the same attributes as PropertyResult but no child list, so the result tree ends here.
    /// </summary>
    [XmlType]
    public class InterResult
    {
        private string _Code;
        private string _Text;
        private double _value;

        [XmlAttribute]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        [XmlAttribute]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }

        [XmlAttribute]
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
