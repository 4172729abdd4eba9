/*
 * One named rule whose Name is an attribute and whose ComponentList holds DedItems written as
 * repeated <Component> elements. DedRuleConfig lists these under <Rule>.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class Rule
    {
        /// <summary>
        /// 规则名称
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
