/*
 * Named rule holding RuleItem entries, where Name is an attribute and each RuleItem is serialized
 * as a repeated <Component> element without a list wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class ParamRule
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
        public List<RuleItem> ComponentList { get; set; }
    }
}
