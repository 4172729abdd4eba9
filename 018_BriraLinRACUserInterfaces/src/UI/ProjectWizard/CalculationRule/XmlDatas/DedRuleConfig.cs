/*
 * Name, lacking XmlAttribute, serializes as a child element, and each Rule in RuleList appears as
 * a repeated <Rule> element without a wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class DedRuleConfig
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规则集合
        /// </summary>
        [XmlElement("Rule")]
        public List<Rule> RuleList { get; set; }
    }
}
