/*
 * Defines the object graph of a project configuration that XmlSerializer writes to XML and reads
 * back. ProjectConfig is the root and holds one list per kind of data: project entries, three
 * lists of deduction rules, local rules, two lists of parameter rules, measure ids as plain ints,
 * layers, a nested component tree and three lists of property result sets. The component tree has
 * four levels, ComponentLayer to Component to ComponentDefine to ComponentInstance; each level is
 * keyed by a Guid or an int, and the lower two also carry a Revit id string. Every class only
 * stores values through fields and get/set properties and has no logic, so no call order is
 * needed. No list is created by the classes themselves, so each stays null until it is assigned or
 * filled by deserialization. Property names and the XmlAttribute and XmlElement names fix the XML
 * layout, so renaming them changes which existing files still load.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Common;
using System.Xml.Serialization;
using System.Windows.Forms;
using BriraLin.RAC.Core;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    #region 项目配置数据类

    /// <summary>
    /// 工程配置
    /// </summary>
    [XmlType]
    public class ProjectConfig
    {
        /// <summary>
        /// 工程
        /// </summary>
        private List<ProjectInfo> projectInfos;

        /// <summary>
        /// 清单扣减规则
        /// </summary>
        private List<DeductionRule> qdDedicationRules;

        /// <summary>
        /// 定额扣减规则
        /// </summary>
        private List<DeductionRule> deDedicationRules;

        /// <summary>
        /// 扣减扣减规则
        /// </summary>
        private List<DeductionRule> kcDedicationRules;

        /// <summary>
        /// 工程局部规则
        /// </summary>
        private List<ProjectLocalRule> projectLocalRules;

        /// <summary>
        /// 清单匹配规则
        /// </summary>
        private List<ProjectParameterRule> qdParameterRules;

        /// <summary>
        /// 定额匹配规则
        /// </summary>
        private List<ProjectParameterRule> deParameterRules;

 
        /// <summary>
        /// 工程计算项
        /// </summary>
        private List<int> projectMeasures;

        /// <summary>
        /// 多层
        /// </summary>
        private List<Layer> layers;

        /// <summary>
        /// 多货
        /// </summary>
        private List<ComponentLayer> components;

        /// <summary>
        /// 族类型属性
        /// </summary>
        private List<PropertyResultList> typeProperties;

     
        /// <summary>
        /// 清单工程量属性
        /// </summary>
        private List<PropertyResultList> qdProperties;

        /// <summary>
        /// 定额工程量属性
        /// </summary>
        private List<PropertyResultList> deProperties;

        /// <summary>
        /// ProjectInfos has no XmlElement attribute, so the list is written as a wrapper element
        /// named ProjectInfos that holds one ProjectInfo element per entry; a null list leaves the
        /// wrapper out.
        /// </summary>
        public List<ProjectInfo> ProjectInfos
        {
            get { return projectInfos; }
            set { projectInfos = value; }
        }

        /// <summary>
        /// 清单扣减规则
        /// </summary>
        public List<DeductionRule> QdDedicationRules
        {
            // The three deduction lists share the DeductionRule item type and differ only by their
            // wrapper element names, so reading code must choose the list by property, not by item
            // type.
            get { return qdDedicationRules; }
            set { qdDedicationRules = value; }
        }

        /// <summary>
        /// 定额扣减规则
        /// </summary>
        public List<DeductionRule> DeDedicationRules
        {
            get { return deDedicationRules; }
            set { deDedicationRules = value; }
        }

        /// <summary>
        /// 扣减扣减规则
        /// </summary>
        public List<DeductionRule> KcDedicationRules
        {
            get { return kcDedicationRules; }
            set { kcDedicationRules = value; }
        }

        /// <summary>
        /// 工程局部规则
        /// </summary>
        public List<ProjectLocalRule> ProjectLocalRules
        {
            get { return projectLocalRules; }
            set { projectLocalRules = value; }
        }

        /// <summary>
        /// 清单匹配规则
        /// </summary>
        public List<ProjectParameterRule> QdParameterRules
        {
            get { return qdParameterRules; }
            set { qdParameterRules = value; }
        }


        /// <summary>
        /// Holds the same ProjectParameterRule items as QdParameterRules, under its own wrapper
        /// element named DeParameterRules.
        /// </summary>
        public List<ProjectParameterRule> DeParameterRules
        {
            get { return deParameterRules; }
            set { deParameterRules = value; }
        }

        /// <summary>
        /// 工程计算项
        /// </summary>
        public List<int> ProjectMeasures
        {
            // The values are plain ints written as child elements named int inside a
            // ProjectMeasures wrapper, for example the list 2, 9 gives two int elements with text
            // 2 and 9.
            get { return projectMeasures; }
            set { projectMeasures = value; }
        }

        /// <summary>
        /// 多层
        /// </summary>
        public List<Layer> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        /// <summary>
        /// 多货
        /// </summary>
        public List<ComponentLayer> Components
        {
            // Components is the entry point of the four-level component tree; each ComponentLayer
            // carries its own Guid and its Component children inline.
            get { return components; }
            set { components = value; }
        }
        
        /// <summary>
        /// 族类型属性
        /// </summary>
        public List<PropertyResultList> TypeProperties
        {
            // TypeProperties, QdProperties and DeProperties all hold PropertyResultList items
            // keyed by a Guid and are told apart only by their wrapper element names.
            get { return typeProperties; }
            set { typeProperties = value; }
        }

        /// <summary>
        /// 清单工程量属性
        /// </summary>
        public List<PropertyResultList> QdProperties
        {
            get { return qdProperties; }
            set { qdProperties = value; }
        }

        /// <summary>
        /// 定额工程量属性
        /// </summary>
        public List<PropertyResultList> DeProperties
        {
            get { return deProperties; }
            set { deProperties = value; }
        }
    }

    /// <summary>
    /// 工程
    /// </summary>
    [XmlType]
    public class ProjectInfo
    {
        /// <summary>
        /// 编码
        /// </summary>
        private string code;

        /// <summary>
        /// 名称
        /// </summary>
        private string text;

        /// <summary>
        /// Code and Text are attributes, so each ProjectInfo becomes a single element with no child
        /// content; a null string leaves that attribute out.
        /// </summary>
        [XmlAttribute]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        
        [XmlAttribute]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    /// <summary>
    /// 扣减规则
    /// </summary>
    [XmlType]
    public class DeductionRule
    {
        /// <summary>
        /// These backing fields are private, so XmlSerializer ignores them and only the public
        /// properties reach the XML.
        /// </summary>
        private int quantityItemId;
         
        private List<int> deductionRuleIds;

        /// <summary>
        /// 清单工程量Id
        /// </summary>
        /// <value>The quantity item id.</value>
        [XmlAttribute]
        public int QuantityItemId
        {
            get { return quantityItemId; }
            set { quantityItemId = value; }
        }
        
        /// <summary>
        /// 扣减规则Id集合
        /// </summary>
        /// <value>The deduction rule ids.</value>
        [XmlElement("DeductionRuleId")]
        public List<int> DeductionRuleIds
        {
            // With XmlElement("DeductionRuleId") the ids are written inline without a wrapper:
            // QuantityItemId 5 with ids 3 and 7 becomes one DeductionRule element with attribute
            // QuantityItemId="5" and two DeductionRuleId children holding 3 and 7.
            get { return deductionRuleIds; }
            set { deductionRuleIds = value; }
        }
    }

    /// <summary>
    /// 工程局部规则
    /// </summary>
    [XmlType]
    public class ProjectLocalRule
    {
        /// <summary>
        /// 工程类型Id
        /// </summary>
        private int index;

        /// <summary>
        /// 默认值
        /// </summary>
        private double value;

        [XmlAttribute]
        public int Index
        {
            // Index is an int attribute paired with the double attribute Value, which
            // XmlSerializer writes in culture-independent form, so 1.5 is stored with a dot
            // whatever the machine locale.
            get { return index; }
            set { index = value; }
        }
   
        [XmlAttribute]
        public double Value
        {
            // Inside a setter the name value means the incoming argument, so the field of the same
            // name is reached through this.value; dropping this. in the setter would assign the
            // argument to itself and leave the field unchanged.
            get { return this.value; }
            set { this.value = value; }
        }
    }
    
    /// <summary>
    /// 构件族属性匹配规则
    /// </summary>
    [XmlType]
    public class ProjectParameterRule
    {
        private int id;

        private int ruleValue;

        private double threshold;

        private double parameter;

        /// <summary>
        /// All four members are attributes, so each rule is one element; RuleValue is an int while
        /// Threshold and Parameter are doubles, so a fractional RuleValue in the XML fails to
        /// deserialize.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        [XmlAttribute]
        public int RuleValue
        {
            get { return ruleValue; }
            set { ruleValue = value; }
        }

        /// <summary>
        /// 阈值
        /// </summary>
        [XmlAttribute]
        public double Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        [XmlAttribute]
        public double Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }
    }


    /// <summary>
    /// 层
    /// </summary>
    [XmlType]
    public class Layer
    {
        /// <summary>
        /// 编号
        /// </summary>
        private Guid id;

        /// <summary>
        /// Revit元素Id
        /// </summary>
        private string rvtId;

        /// <summary>
        /// 名称
        /// </summary>
        private string name;

        /// <summary>
        /// 标高
        /// </summary>
        private double level;

        /// <summary>
        /// 栋高
        /// </summary>
        private double height;

        /// <summary>
        /// 底面积
        /// </summary>
        private double area;

        /// <summary>
        /// 相连数量
        /// </summary>
        private int connectAmount;

        /// <summary>
        /// 标准层
        /// </summary>
        private int standardLayer;

        /// <summary>
        /// 指代名称
        /// </summary>
        private string instruction;

        /// <summary>
        /// The Guid is written as text in an attribute; text that is not a valid Guid makes reading
        /// the file fail.
        /// </summary>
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

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Level, Height and Area are doubles, and ConnectAmount and StandardLayer are ints, all
        /// written as attributes of the Layer element; the class does no checking, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        [XmlAttribute]
        public double Level
        {
            get { return level; }
            set { level = value; }
        }

        [XmlAttribute]
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        [XmlAttribute]
        public double Area
        {
            get { return area; }
            set { area = value; }
        }

        [XmlAttribute]
        public int ConnectAmount
        {
            get { return connectAmount; }
            set { connectAmount = value; }
        }

        [XmlAttribute]
        public int StandardLayer
        {
            get { return standardLayer; }
            set { standardLayer = value; }
        }

        [XmlAttribute]
        public string Instruction
        {
            get { return instruction; }
            set { instruction = value; }
        }
    }

    /// <summary>
    /// 多货
    /// </summary>
    [XmlType]
    public class ComponentLayer
    {
        /// <summary>
        /// A ComponentLayer holds only a Guid and its Component children, which are written inline.
        /// </summary>
        private Guid id;
        
        private List<Component> components;

        /// <summary>
        /// 编号
        /// </summary>
        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The element name is set to "Compoenent" exactly as spelled here, not to the property or
        /// field name; XmlSerializer matches element names exactly, so changing this string would
        /// leave ComponentItems unfilled when reading XML written with it.
        /// </summary>
        [XmlElement("Compoenent")]
        public List<Component> ComponentItems
        {
            get { return components; }
            set { components = value; }
        }
    }

    /// <summary>
    /// 多货
    /// </summary>
    [XmlType]
    public class Component
    {
        private int id;

        private List<ComponentDefine> componentDefines;

        /// <summary>
        /// 编号
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// ComponentDefine children appear directly under each Component, one element per entry,
        /// with no wrapper element.
        /// </summary>
        [XmlElement("ComponentDefine")]
        public List<ComponentDefine> ComponentDefines
        {
            get { return componentDefines; }
            set { componentDefines = value; }
        }
    }

    /// <summary>
    /// 多货
    /// </summary>
    [XmlType]
    public class ComponentDefine
    {
        /// <summary>
        /// 编号
        /// </summary>
        private Guid id;

        /// <summary>
        /// Revit族类型Id
        /// </summary>
        private string rvtId;

        /// <summary>
        /// Each ComponentDefine pairs a Guid and a Revit family type id string with the instances
        /// below it.
        /// </summary>
        private List<ComponentInstance> componentInstances;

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

        /// <summary>
        /// As with the other XmlElement lists, each ComponentInstance is written inline under its
        /// ComponentDefine, so an empty list writes no children.
        /// </summary>
        [XmlElement("ComponentInstance")]
        public List<ComponentInstance> ComponentInstances
        {
            get { return componentInstances; }

            set { componentInstances = value; }
        }
    }


    /// <summary>
    /// 多货
    /// </summary>
    [XmlType]
    public class ComponentInstance
    {
        /// <summary>
        /// 编号
        /// </summary>
        private Guid id;

        /// <summary>
        /// Revit族实例Id
        /// </summary>
        private string rvtId;

        /// <summary>
        /// ComponentInstance is the leaf of the tree: a Guid and a Revit instance id string, both
        /// attributes.
        /// </summary>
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

    /// <summary>
    /// 族属性结果集
    /// </summary>
    [XmlType]
    public class PropertyResultList
    {
        /// <summary>
        /// 族类型Id
        /// </summary>
        private Guid id;

        private List<PropertyResult> properties;

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// With no XmlElement attribute, the results sit inside a wrapper element named
        /// ProjectProperties, after the property and not after the field named properties.
        /// </summary>
        public List<PropertyResult> ProjectProperties
        {
            get { return properties; }
            set { properties = value; }
        }
    }
     
    #endregion
}
