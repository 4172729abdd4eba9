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
    }
}
