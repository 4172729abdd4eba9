/*
 * Named collection of DedItems with Name as an attribute and each item as a repeated <Component>
 * child element, the same shape Rule uses.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class KcDedRuleConfig
    {
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 构件集合
        /// </summary>
        [XmlElement("Component")]
        public List<DedItems> ComponentList { get; set; }
    }
}
