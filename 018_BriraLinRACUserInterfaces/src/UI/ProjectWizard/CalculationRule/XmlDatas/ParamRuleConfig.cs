/*
 * Holds ParamRule entries, where Name has no XmlAttribute and so becomes a child element, and each
 * ParamRule is written as a repeated <Rule> element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class ParamRuleConfig
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规则集合
        /// </summary>
        [XmlElement("Rule")]
        public List<ParamRule> ParamRuleList { get; set; }
    }
}
