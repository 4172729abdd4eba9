using System.Collections.Generic;
using PreEmptive.Attributes;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 项目扣减规则
    /// </summary>
    [DotfuscatorDoNotRename]
    public class ProjectDeductionRule
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        [DotfuscatorDoNotRename]
        public ProjectDeductionRule()
        { }
        /// <summary>
        /// 清单Id
        /// </summary>
        [DotfuscatorDoNotRename]
        public int QuantityItemId { get; set; }
        /// <summary>
        /// 扣减规则Id
        /// </summary>
        [DotfuscatorDoNotRename]
        public IList<int> DeductionRuleIds { get; set; }

        /// <summary>
        /// An imported rule's component type, name and the model records it was made from (the rule
        /// screens' import); not kept in the project file.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ComponentTypeId { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ProDeduRuleName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<int> TekExIds { get; set; }

        /// <summary>
        /// A cross-storey rule's component type, rule, edit state, quantity item and name (the rule
        /// screens' import); not kept in the project file.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ComponentType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public BriraLin.RAC.Core.DB.Enum.Mode RStatus { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int DedId { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string RuleName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int ProjectComponentCalRuleID { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string GCRuleItemName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int Quantity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ComponentName { get; set; }
    }
}
