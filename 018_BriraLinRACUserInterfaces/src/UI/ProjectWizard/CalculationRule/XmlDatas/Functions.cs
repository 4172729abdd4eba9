/*
 * Groups Function entries under a Name attribute, and each entry is serialized as a repeated
 * <Function> child element with no list wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [XmlType]
    public class Functions
    {
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Function")]
        public List<Function> FunctionList { get; set; }
    }
}
