/*
 * Defines the per-project configuration that XmlSerializer writes to and reads from XML.
 * ProjectConfig is the root and holds lists of project features, three deduction-rule sets, local
 * rules, two parameter-rule sets, measure ids, layer mappings, component mappings and three
 * property lists. ProjectInfo, DeductionRule, ProjectLocalRule, ProjectParameterRule and Layer are
 * its leaf records, and their scalar values are written as XML attributes. Each member is a
 * private field behind a plain get/set pair with no validation, conversion or default, so values
 * read back exactly as they were assigned.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.AppService.Data;
using BriraLin.RAC.IOServices.ModelService.Dao;
using BriraLin.RAC.IOServices.ModelService.Data.Info;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    /// <summary>
    /// No field has an initializer and there is no explicit constructor, so a newly constructed
    /// ProjectConfig has every list set to null. Callers must assign a list before adding items to
    /// it. The implicit public parameterless constructor is what XmlSerializer needs to create the
    /// object.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class ProjectConfig
    {
        /// <summary>
        /// 工程特征属性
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
        /// M项目措施 扣减规则
        /// </summary>
        private List<DeductionRule> kcDedicationRules;

        /// <summary>
        /// 项目局部规则
        /// </summary>
        private List<ProjectLocalRule> projectLocalRules;

        /// <summary>
        /// 清单参数规则
        /// </summary>
        private List<ProjectParameterRule> qdParameterRules;

        /// <summary>
        /// 定额参数规则
        /// </summary>
        private List<ProjectParameterRule> deParameterRules;

        /// <summary>
        /// 项目自定义措施
        /// </summary>
        private List<int> projectMeasures;

        /// <summary>
        /// 图元映射信息: 数据槽用到的图层的RevitId, Name, Level
        /// </summary>
        private List<Layer> layers;

        /// <summary>
        /// 图元型构件映射信息
        /// </summary>
        private List<ComponentLayer> components;

        /// <summary>
        /// 组件类型属性（工程特征）属性映射, 填充类型属性（工程特征）属性选择框
        /// </summary>
        private List<PropertyResultList> typeProperties;
        /// <summary>
        /// 清单特征属性
        /// </summary>
        private List<PropertyResultList> qdProperties;
        /// <summary>
        /// 定额特征属性
        /// </summary>
        private List<PropertyResultList> deProperties;

        #region 属性
        /// <summary>
        /// 工程特征属性
        /// </summary>
        public System.Collections.Generic.List<ProjectInfo> ProjectInfos
        {
            // The getter returns the stored list itself, not a copy. Adding or removing entries
            // through the returned reference changes this config in place.
            get
            {
                return projectInfos;
            }
            set
            {
                // Assigning replaces the whole list, and null is accepted. Callers still holding
                // the previous list keep a reference to the old one, which no longer belongs to
                // the config.
                projectInfos = value;
            }
        }

        /// <summary>
        /// 清单扣减规则
        /// </summary>
        public System.Collections.Generic.List<DeductionRule> QdDedicationRules
        {
            // QdDedicationRules, DeDedicationRules and KcDedicationRules all use the same
            // DeductionRule type. Which of the three sets a rule belongs to depends only on the
            // property that holds it, not on any field of the rule.
            get
            {
                return qdDedicationRules;
            }
            set
            {
                qdDedicationRules = value;
            }
        }

        /// <summary>
        /// 定额扣减规则
        /// </summary>
        public System.Collections.Generic.List<DeductionRule> DeDedicationRules
        {
            get
            {
                return deDedicationRules;
            }
            set
            {
                deDedicationRules = value;
            }
        }

        /// <summary>
        /// M项目措施 扣减规则
        /// </summary>
        public System.Collections.Generic.List<DeductionRule> KcDedicationRules
        {
            get
            {
                return kcDedicationRules;
            }
            set
            {
                kcDedicationRules = value;
            }
        }

        /// <summary>
        /// 项目局部规则
        /// </summary>
        public System.Collections.Generic.List<ProjectLocalRule> ProjectLocalRules
        {
            get
            {
                return projectLocalRules;
            }
            set
            {
                projectLocalRules = value;
            }
        }

        /// <summary>
        /// 清单参数规则
        /// </summary>
        public System.Collections.Generic.List<ProjectParameterRule> QdParameterRules
        {
            // QdParameterRules and DeParameterRules share the ProjectParameterRule type. As with
            // the deduction rules, the set a rule belongs to is given only by the list that holds
            // it.
            get
            {
                return qdParameterRules;
            }
            set
            {
                qdParameterRules = value;
            }
        }

        /// <summary>
        /// 定额参数规则
        /// </summary>
        public System.Collections.Generic.List<ProjectParameterRule> DeParameterRules
        {
            get
            {
                return deParameterRules;
            }
            set
            {
                deParameterRules = value;
            }
        }

        /// <summary>
        /// 项目自定义措施
        /// </summary>
        public System.Collections.Generic.List<int> ProjectMeasures
        {
            // ProjectMeasures holds bare ints and has no element-name attribute. XmlSerializer
            // therefore writes it as a ProjectMeasures wrapper element with one int child per
            // entry, in list order, and no duplicate check is made.
            get
            {
                return projectMeasures;
            }
            set
            {
                projectMeasures = value;
            }
        }

        /// <summary>
        /// 图元映射信息: 数据槽用到的图层的RevitId, Name, Level
        /// </summary>
        public System.Collections.Generic.List<Layer> Layers
        {
            // Each Layer in this list is written as its own element, and its scalar values become
            // attributes on that element.
            get
            {
                return layers;
            }
            set
            {
                layers = value;
            }
        }

        /// <summary>
        /// 图元型构件映射信息
        /// </summary>
        public System.Collections.Generic.List<ComponentLayer> Components
        {
            // Components and the three PropertyResultList lists use types declared in other
            // namespaces, and those types decide their XML shape. Like the other lists, they are
            // stored and returned by reference.
            get
            {
                return components;
            }
            set
            {
                components = value;
            }
        }
        /// <summary>
        /// 组件类型属性（工程特征）属性映射
        /// 填充类型属性（工程特征）属性选择框
        /// </summary>
        public System.Collections.Generic.List<PropertyResultList> TypeProperties
        {
            get
            {
                return typeProperties;
            }
            set
            {
                typeProperties = value;
            }
        }
        /// <summary>
        /// 计算规则映射
        /// 添加清单计量规则页面的属性列表 AddMeasureRuleControl
        /// 属性填充 ProjectParameterManage.QdParameterEditControl
        /// </summary>
        public System.Collections.Generic.List<PropertyResultList> QdProperties
        {
            get
            {
                return qdProperties;
            }
            set
            {
                qdProperties = value;
            }
        }

        /// <summary>
        /// 计算规则映射
        /// 添加定额计量规则页面的属性列表 AddMeasureRuleControl
        /// 属性填充 ProjectParameterManage.DeParameterEditControl
        /// </summary>
        public System.Collections.Generic.List<PropertyResultList> DeProperties
        {
            get
            {
                return deProperties;
            }
            set
            {
                deProperties = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// ProjectInfo is a code and text pair written as two attributes on one element. When a string
    /// is null, XmlSerializer leaves that attribute out rather than writing an empty value.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class ProjectInfo
    {
        /// <summary>
        /// 属性项编码
        /// </summary>
        private string code;

        /// <summary>
        /// 属性项名称
        /// </summary>
        private string text;

        /// <summary>
        /// 属性项编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code
        {
            // Nothing checks Code for uniqueness, so duplicate codes in ProjectInfos are kept as
            // given.
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        /// <summary>
        /// 属性项名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }

    /// <summary>
    /// DeductionRule links one quantity item id to an ordered list of ids. The order of that list
    /// carries meaning, so it must be preserved.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class DeductionRule
    {
        /// <summary>
        /// 扣减项编号
        /// </summary>
        private int quantityItemId;

        /// <summary>
        /// 按照优先级顺序排列的被扣减构件列表，越靠前优先级越高
        /// </summary>
        private List<int> deductionRuleIds;

        /// <summary>
        /// 扣减项编号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int QuantityItemId
        {
            // QuantityItemId is a value-type int, so a rule that was never assigned one reads 0
            // and is serialized as 0 instead of being omitted.
            get
            {
                return quantityItemId;
            }
            set
            {
                quantityItemId = value;
            }
        }

        /// <summary>
        /// 按照优先级顺序排列的被扣减构件列表，越靠前优先级越高
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DeductionRuleId")]
        public List<int> DeductionRuleIds
        {
            // The XmlElement attribute on a list makes XmlSerializer write each id as its own
            // repeated DeductionRuleId element directly under the rule, with no wrapper element.
            // The XML keeps list order, so the priority order survives a round trip. For example,
            // ids [5, 2] become two DeductionRuleId elements, 5 then 2, and 5 stays first.
            get
            {
                return deductionRuleIds;
            }
            set
            {
                deductionRuleIds = value;
            }
        }
    }

    /// <summary>
    /// ProjectLocalRule pairs an integer index with a double value, both written as attributes. No
    /// range check is made on Index, and duplicate indexes are stored as given.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class ProjectLocalRule
    {
        /// <summary>
        /// 规则索引
        /// </summary>
        private int index;

        /// <summary>
        /// 取值
        /// </summary>
        private double value;

        /// <summary>
        /// 规则索引
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// 取值
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Value
        {
            // There is no implicit parameter inside a getter, so the bare name value here refers
            // to the field.
            get
            {
                return value;
            }
            set
            {
                // In a setter, the implicit parameter named value hides the field of the same
                // name, so this.value is needed to reach the field. Without "this." the statement
                // would assign the parameter to itself and leave the field unchanged.
                this.value = value;
            }
        }
    }

    /// <summary>
    /// ProjectParameterRule stores an id, a matching mode, a threshold and a parameter as four
    /// attributes. RuleValue is a raw int rather than an enum, so any integer is accepted and kept
    /// exactly as it is.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class ProjectParameterRule
    {
        /// <summary>
        /// 清单或定额Id
        /// </summary>
        private int id;

        /// <summary>
        /// 参数匹配方式
        /// </summary>
        private int ruleValue;

        /// <summary>
        /// 参数匹配阈值
        /// </summary>
        private double threshold;

        /// <summary>
        /// 参数
        /// </summary>
        private double parameter;

        /// <summary>
        /// 清单或定额Id
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 参数匹配方式
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RuleValue
        {
            get
            {
                return ruleValue;
            }
            set
            {
                ruleValue = value;
            }
        }

        /// <summary>
        /// 参数匹配阈值
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Threshold
        {
            // Threshold and Parameter are doubles with no range check. XmlSerializer formats them
            // culture-invariantly, so a value such as 0.5 is written with a dot and reads back the
            // same whatever the current locale.
            get
            {
                return threshold;
            }
            set
            {
                threshold = value;
            }
        }

        /// <summary>
        /// 参数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }
    }

    /// <summary>
    /// Layer is one layer mapping record, and each of its nine values becomes an attribute. Id is a
    /// Guid, so it is written as standard hyphenated text and must parse back as a Guid, or
    /// deserialization fails.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class Layer
    {
        /// <summary>
        /// 图层的Guid
        /// </summary>
        private Guid id;

        /// <summary>
        /// 图层的RevitId
        /// </summary>
        private string rvtId;

        /// <summary>
        /// 图层名称
        /// </summary>
        private string name;

        /// <summary>
        /// 图层标高
        /// </summary>
        private double level;

        /// <summary>
        /// 图层高度
        /// </summary>
        private double height;

        /// <summary>
        /// 图层面积
        /// </summary>
        private double area;

        /// <summary>
        /// 连接属性值
        /// </summary>
        private int connectAmount;

        /// <summary>
        /// 构件层
        /// </summary>
        private int standardLayer;

        /// <summary>
        /// 图层名称
        /// </summary>
        private string instruction;


        /// <summary>
        /// 图层的Guid
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }


        /// <summary>
        /// 图层的RevitId
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RvtId
        {
            // RvtId is a string, not a number, so it is stored verbatim with no parsing. A null
            // RvtId is omitted from the XML.
            get
            {
                return rvtId;
            }
            set
            {
                rvtId = value;
            }
        }

        /// <summary>
        /// 图层的名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 图层的标高
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Level
        {
            // Level, Height and Area are plain doubles with no unit conversion or range check, so
            // negative or zero values pass through as set.
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        /// <summary>
        /// 图层高度
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// 图层面积
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Area
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        /// <summary>
        /// 连接属性值
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConnectAmount
        {
            // ConnectAmount and StandardLayer are value-type ints, so they are always serialized.
            // A layer that never had them assigned writes and reads 0 for both.
            get
            {
                return connectAmount;
            }
            set
            {
                connectAmount = value;
            }
        }


        /// <summary>
        /// 构件层
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StandardLayer
        {
            get
            {
                return standardLayer;
            }
            set
            {
                standardLayer = value;
            }
        }

        /// <summary>
        /// 楼层名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Instruction
        {
            // Instruction is a free-form string attribute like Name. Both are written exactly as
            // set, and each is left out of the XML when it is null.
            get
            {
                return instruction;
            }
            set
            {
                instruction = value;
            }
        }
    }
}
